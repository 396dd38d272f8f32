namespace Raltetor.Src.Persistence
{
    /// <summary>
    /// Stores the items of one model type. Reads answer null where there is no item; any other
    /// failure is thrown.
    /// </summary>
    public interface IPersistenceProvider<T> where T : class
    {
        Task<T?> GetById(int id);

        /// <summary>
        /// The items whose property equals the value, or null when there are none.
        /// </summary>
        Task<ICollection<T>?> GetByProperty(string name, string value);

        Task<ICollection<T>> GetAll();

        /// <summary>
        /// Returns the stored item with the id the store gave it.
        /// </summary>
        Task<T> Create(T item);

        Task Update(int id, T item);

        Task Delete(int id);
    }
}
