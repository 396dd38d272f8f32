using SixLabors.ImageSharp;

namespace Raltetor.Src.Persistence
{
    /// <summary>
    /// Turns a picture of any format ImageSharp reads into a JPEG.
    /// </summary>
    public class JpegProcessor : IImageProcessor
    {
        public async Task<byte[]> Process(string filePath)
        {
            using SixLabors.ImageSharp.Image image = await SixLabors.ImageSharp.Image.LoadAsync(filePath);
            using MemoryStream jpeg = new MemoryStream();
            await image.SaveAsJpegAsync(jpeg);
            return jpeg.ToArray();
        }
    }
}
