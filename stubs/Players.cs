// Stand-in for the game server's players (Eco.Gameplay.Players) and their network clients
// (Eco.Gameplay.Messaging.Networking): a user is online while it has a client.
namespace Eco.Gameplay.Players
{
    public interface IUser
    {
        string Name { get; }
    }

    public class User : IUser
    {
        public User(string name, bool online)
        {
            Name = name;
            if (online) Client = new Eco.Gameplay.Messaging.Networking.Client(this);
        }

        public string Name { get; }
        public Eco.Gameplay.Messaging.Networking.Client Client { get; set; }
        public bool IsOnline => Client != null;

        public string UILink() { return "<link=\"User:" + Name + "\">" + Name + "</link>"; }
    }
}

namespace Eco.Gameplay.Messaging.Networking
{
    public class Client : Eco.Shared.Networking.INetObject
    {
        private readonly Eco.Gameplay.Players.User user;

        public Client(Eco.Gameplay.Players.User user) { this.user = user; }

        public override string ToString() { return user.Name; }
    }
}
