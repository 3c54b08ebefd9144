/*
 * Shows the full-screen landscape title screen from the Main layout; tapping its start button
 * plays a click sound and opens MenuActivity, which runs the game.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Media;

namespace TeemoRunner
{
    [Activity(Label = "Teemo Runner", MainLauncher = true, ScreenOrientation=Android.Content.PM.ScreenOrientation.Landscape)]
    public class HomePage : Activity
    {
        protected MediaPlayer ButtonClickSound;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            // One player is created per activity and reused by every click of the start button.
            ButtonClickSound= MediaPlayer.Create(this,Resource.Raw.ButtonClickSound);

            //make the title not appear
            RequestWindowFeature(WindowFeatures.NoTitle);
            //make it full screen
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            //wake lock the screen
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            //screen set
            SetContentView (Resource.Layout.Main);

            // The lookup works only after SetContentView has inflated the layout; before that
            // FindViewById returns null.
            ImageButton startButton = FindViewById<ImageButton>(Resource.Id.StartButton);
            startButton.Click+= (sender,e)=>
            {
                ButtonClickSound.Start();
                StartActivity (typeof(MenuActivity));
            };

        }
    }
}
