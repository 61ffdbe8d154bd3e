namespace Eco.Welbeto.Interfaces
{
    /// <summary>
    /// Timed work that counts TimeLeft (ms) down each second and triggers when it reaches 0.
    /// </summary>
    public interface IWelbetoTickable
    {
        string Title { get; }
        bool IsActive { get; set; }
        bool IsInitialized { get; set; }
        float TimeLeft { get; set; }

        void Initializer();
        void Ticker();
        void Triggerer();
    }
}
