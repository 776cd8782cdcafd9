/*
 * The application manager's private Initialize must create the input and sound managers, a profile
 * session and a running clock, and stack four screens.
 */
using System.Reflection;
using RalvaNex.Managers;
using RalvaNex.Screens;
using Xunit;

namespace RalvaNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void ApplicationManagerSetsUpManagersProfileAndTheFirstScreens()
        {
            var app = ApplicationManager.Instance;
            typeof(ApplicationManager).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app, null);

            Assert.NotNull(app.InputManager);
            Assert.NotNull(app.SoundManager);
            Assert.NotNull(app.Profile.Session);
            Assert.True(app.Time.IsRunning);
            Assert.Equal(4, app.ScreenStack.Count);
            // The splash, then the profile, then the main menu, then the credits.
            var screens = app.ScreenStack.ToArray();
            // ToArray on a stack lists from the top, so index 0 is the screen shown first.
            Assert.IsType<TextScreen>(screens[0]);
            Assert.IsType<ProfileScreen>(screens[1]);
            Assert.IsType<MenuScreen>(screens[2]);
            Assert.IsType<TextScreen>(screens[3]);
        }
    }
}
