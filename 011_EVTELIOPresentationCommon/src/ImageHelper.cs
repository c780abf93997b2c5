namespace EVTELIO.Presentation.Common
{
    using System;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Helper class for loading image from disk.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Loads the image.
        /// </summary>
        /// <param name="imagePath">The image path.</param>
        /// <returns>Image</returns>
        public static BitmapImage LoadImage(string imagePath)
        {
            if (string.IsNullOrEmpty(imagePath))
            {
                return null;
            }

            // Any failure in building the image, such as a relative path rejected by the Uri
            // constructor or an unreadable file, yields null instead of an exception.
            try
            {
                // create a new BitmapImage (WPF)
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();

                // set the Uri as creation base
                bitmapImage.UriSource = new Uri(imagePath);

                // create the image by calling EndInit
                bitmapImage.EndInit();
                // Freezing makes the bitmap read-only so it can be used from threads other than
                // the one that loaded it.
                bitmapImage.Freeze();

                return bitmapImage;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
