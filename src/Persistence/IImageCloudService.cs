namespace Raltetor.Src.Persistence
{
    public interface IImageCloudService
    {
        /// <summary>
        /// Stores the picture under a new name and returns its public address.
        /// </summary>
        Task<string> Upload(string localPath);

        /// <summary>
        /// Removes a stored picture, given its whole address or only its file name.
        /// </summary>
        Task Delete(string address);
    }
}
