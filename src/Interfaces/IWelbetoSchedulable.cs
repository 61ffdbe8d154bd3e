namespace Eco.Welbeto.Interfaces
{
    /// <summary>
    /// Work triggered each second while it is active.
    /// </summary>
    public interface IWelbetoSchedulable
    {
        string Title { get; }
        bool IsActive { get; set; }
        bool IsInitialized { get; set; }

        void Initializer();
        void Triggerer();
    }
}
