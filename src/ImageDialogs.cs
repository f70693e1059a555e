/*
 * Lets the user choose an image, sorts its pixels into luminance bands, and shows how many pixels
 * fall into the middle and bright bands. A warning box is shown before the file dialog opens. Any
 * exception while loading or counting is caught and replaced by an error message.
 */
using App.Strings;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;



namespace App.Serialization
{
    /// <summary>
    /// Blocks the calling thread, so on the UI thread the form stops responding while it waits.
    /// </summary>
    static class ThreadHelper
    {
        public static void Pause(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }
    }

    public class ImageDialogs
    {

        public static void PickAndAnalyzeImage()
        {

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = StringTable.GetString0();
                dialog.Title = StringTable.GetString1();
                MessageBox.Show(StringTable.GetString2(), StringTable.GetString3(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        using (Bitmap bitmap = new Bitmap(dialog.FileName))
                        {
                            int midCount = 0;
                            int brightCount = 0;
                            CountPixels(bitmap, ref midCount, ref brightCount);
                            ShowCounts(midCount, brightCount);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(StringTable.GetString4(), StringTable.GetString5(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }
        /// <summary>
        /// Pixels above 230 count as bright, 60 to 230 inclusive count as mid, and darker pixels
        /// are not counted. For example, white (255) is bright and grey 100,100,100 is mid.
        /// </summary>
        public static void CountPixels(Bitmap bitmap, ref int midCount, ref int brightCount)
        {
            midCount = 0;
            brightCount = 0;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    double luminance = Luminance(pixel);
                    if (luminance > 230.0)
                    {
                        brightCount++;
                    }
                    else if (luminance >= 60.0)
                    {
                        midCount++;
                    }
                }
            }
        }
        /// <summary>
        /// The weights add up to 1, so the result stays between 0 and 255. Alpha is ignored. Pure
        /// red gives 76.245.
        /// </summary>
        public static double Luminance(Color color)
        {
            return 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
        }
        /// <summary>
        /// The mid count is format argument 0 and the bright count is format argument 1.
        /// </summary>
        public static void ShowCounts(int midCount, int brightCount)
        {
            string message = string.Format(StringTable.GetString6(), midCount, brightCount);
            MessageBox.Show(message, StringTable.GetString7(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
