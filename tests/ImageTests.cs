/*
 * ImageTests checks CountPixels on a 5×1 gray bitmap. The expected 2 and 2 fit a mid range of 60
 * to 230 and a bright range of 231 to 255, each inclusive, with 59 in neither. Test
 * parallelization is disabled for the whole assembly because the device tests share static state.
 */
using App.Serialization;
using System.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    public class ImageTests
    {
        [Fact]
        public void CountPixels_CountsMidAndBrightWithBothBoundsIncluded()
        {
            int mid = -1;
            int bright = -1;
            using (Bitmap bitmap = new Bitmap(5, 1))
            {
                int[] grays = { 59, 60, 230, 231, 255 };
                for (int x = 0; x < grays.Length; x++)
                {
                    bitmap.SetPixel(x, 0, Color.FromArgb(grays[x], grays[x], grays[x]));
                }
                ImageDialogs.CountPixels(bitmap, ref mid, ref bright);
            }
            Assert.Equal(2, mid);
            Assert.Equal(2, bright);
        }
    }
}
