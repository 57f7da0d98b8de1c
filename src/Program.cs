/*
 * Reads one line from the console, encodes it as ASCII and sends it as a chat message to each
 * friend listed under the immediate-friend flag, printing each persona name and updating the
 * window title as it goes. Setup runs in a fixed order: the app-id file is written before
 * Steamworks.Load, a pipe is created before connecting to the global user, and both handles are
 * then passed to every interface getter. The count and each index lookup use the same flag, so
 * every index stays within the counted range.
 */
using System;
using System.IO;
using System.Text;
using Steam4NET;

namespace Steam4Test
{
    class Program
    {
        public static void Main()
        {
            Console.Title = "demo_maker's Steam auto messager"; //Change Title
            String steam_app_id = "YOUR_STEAM_APP_ID"; //its for the get dll
            // WriteAllText replaces any existing steam_appid.txt in the current working directory,
            // and it must run before Steamworks.Load below.
            File.WriteAllText("steam_appid.txt", steam_app_id); //creates file


            //You do not need to change these
            //but they are needed to set-up Steam4NET and Steam 
            Steamworks.Load(true);
            ISteamClient006 steamClient = Steamworks.CreateInterface<ISteamClient006>();
            // The pipe handle is needed to connect to the global user, and the pair of handles is
            // reused for the user and friends interfaces.
            int hSteamPipe = steamClient.CreateSteamPipe();
            int hSteamUser = steamClient.ConnectToGlobalUser(hSteamPipe);

            ISteamUser004 steamUser = steamClient.GetISteamUser<ISteamUser004>(hSteamUser, hSteamPipe);
            ISteam003 steam = Steamworks.CreateSteamInterface<ISteam003>();
            StringBuilder version = new StringBuilder();
            version.EnsureCapacity(256);
            steam.GetVersion(version);
            TSteamError steamError = new TSteamError();
            uint result = 0;
            StringBuilder email = new StringBuilder();
            email.EnsureCapacity(256);
            steam.GetCurrentEmailAddress(email, ref result, ref steamError);
            steamUser.GetSteamID();
        
            //You can change these but its not needed :D
            ISteamFriends003 friends = steamClient.GetISteamFriends<ISteamFriends003>(hSteamUser, hSteamPipe);
            // Two friends interfaces share the same handles: version 003 lists and names friends,
            // while version 002 is used only for SendMsgToFriend.
            ISteamFriends002 messager = steamClient.GetISteamFriends<ISteamFriends002>(hSteamUser, hSteamPipe);

  
            //What to send.
            Console.WriteLine("Enter message for all:");
            var message = Console.ReadLine();


            //Gets Text ready to send :)
            var bytes = System.Text.Encoding.ASCII.GetBytes(message);

            //Gets Friend count
            int friendcnt = friends.GetFriendCount(EFriendFlags.k_EFriendFlagImmediate);

            // Send each friend the message.
            for (int i = 0; i < friendcnt; i++)
            {
                CSteamID friend = friends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagImmediate);

                string friendName = friends.GetFriendPersonaName(friend);

                messager.SendMsgToFriend(friend, EChatEntryType.k_EChatEntryTypeChatMsg, bytes);//Sends The message

                Console.Title = "demo_maker Steam auto messager: Sending to - " + friendName;//Changes Title

                Console.WriteLine(friendName);

                Console.WriteLine("Sent[X]");//Says sent
            }

            Console.Title = "demo_maker Steam auto messager - Done :)"; //Changes the title again

            // friendcnt counts loop passes, so three friends prints "You sent 3 people".
            Console.WriteLine("You sent " + friendcnt + " people a message saying: " + message + " Thanks for useing Demo_maker's steam messager :)");//Funny message finally showing how many sent. 
            Console.WriteLine("press anything to exit");
            // Keeps the window open until Enter is pressed.
            Console.ReadLine();
        }
    }
}
