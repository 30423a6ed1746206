// Stand-in for XNA's Microsoft.Xna.Framework.Game, as a Windows Phone 7.1 app uses it: Exit closes the app.
// The phone raises PhoneApplicationService's Closing; the process (a test run) goes on.
namespace Microsoft.Xna.Framework
{
    public class Game
    {
        public void Exit()
        {
            Microsoft.Phone.Shell.PhoneApplicationService.Current.Close();
        }
    }
}
