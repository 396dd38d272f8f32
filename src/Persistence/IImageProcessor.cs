namespace Raltetor.Src.Persistence
{
    public interface IImageProcessor
    {
        /// <summary>
        /// Reads the picture file and returns it in the format to upload.
        /// </summary>
        Task<byte[]> Process(string filePath);
    }
}
