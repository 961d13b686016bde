namespace App.Metadata
{
    public class ImageReader
    {
        private int position = 0;
        private byte[] buffer = null;

        /// <summary>
        /// The reader starts at position 0 of the given buffer.
        /// </summary>
        public ImageReader(byte[] buffer)
        {
            this.position = 0;
            this.buffer = buffer;
        }
    }
}
