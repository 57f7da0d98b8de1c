/*
 * Stands in for the Steam4NET library and the Steam client that it drives. The client's state is
 * the folder named by STEAM_STUB_DIR: friends.txt holds the friends list, one friend a line as
 * "<steam id> <flags> <persona name>", and each chat message sent is appended to chat.txt as
 * "<steam id> <entry type> <message>".
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Steam4NET
{
    public enum EFriendFlags { k_EFriendFlagImmediate = 4 }

    public enum EChatEntryType { k_EChatEntryTypeChatMsg = 1 }

    public struct TSteamError { }

    public struct CSteamID
    {
        internal ulong id;
    }

    public static class Steamworks
    {
        internal static string folder;

        public static bool Load(bool client)
        {
            folder = Environment.GetEnvironmentVariable("STEAM_STUB_DIR");
            return Directory.Exists(folder);
        }

        public static T CreateInterface<T>() where T : new()
        {
            return new T();
        }

        public static T CreateSteamInterface<T>() where T : new()
        {
            return new T();
        }
    }

    public class ISteamClient006
    {
        public int CreateSteamPipe()
        {
            return 1;
        }

        public int ConnectToGlobalUser(int pipe)
        {
            return 1;
        }

        public T GetISteamUser<T>(int user, int pipe) where T : new()
        {
            return new T();
        }

        public T GetISteamFriends<T>(int user, int pipe) where T : new()
        {
            return new T();
        }
    }

    // The signed-in account has no data of its own here.
    public class ISteamUser004
    {
        public CSteamID GetSteamID()
        {
            return new CSteamID();
        }
    }

    public class ISteam003
    {
        public void GetVersion(StringBuilder version)
        {
            version.Append("Steam4NET stand-in");
        }

        public void GetCurrentEmailAddress(StringBuilder email, ref uint result, ref TSteamError error)
        {
        }
    }

    public class ISteamFriends003
    {
        // Each friends.txt line split into id, flags and the name, which may hold spaces.
        static string[][] Friends()
        {
            return File.ReadAllLines(Path.Combine(Steamworks.folder, "friends.txt")).Select(line => line.Split(' ', 3)).ToArray();
        }

        static string[][] Friends(EFriendFlags flags)
        {
            return Friends().Where(friend => (int.Parse(friend[1]) & (int)flags) != 0).ToArray();
        }

        public int GetFriendCount(EFriendFlags flags)
        {
            return Friends(flags).Length;
        }

        public CSteamID GetFriendByIndex(int index, EFriendFlags flags)
        {
            return new CSteamID { id = ulong.Parse(Friends(flags)[index][0]) };
        }

        public string GetFriendPersonaName(CSteamID friend)
        {
            return Friends().First(line => ulong.Parse(line[0]) == friend.id)[2];
        }
    }

    public class ISteamFriends002
    {
        public void SendMsgToFriend(CSteamID friend, EChatEntryType type, byte[] message)
        {
            File.AppendAllLines(Path.Combine(Steamworks.folder, "chat.txt"), new[] { friend.id + " " + (int)type + " " + Encoding.ASCII.GetString(message) });
        }
    }
}
