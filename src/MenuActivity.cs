/*
 * Hosts the LoadStuff game view as its whole screen and ties it to the activity lifecycle:
 * OnResume registers the accelerometer listener through StartSimulation, and OnPause unregisters
 * it and stops the background music through StopSimulation.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Java.Util;
using Android.Hardware;

namespace TeemoRunner
{
    [Activity (Label = "TeemoRunner", MainLauncher =false, ScreenOrientation=Android.Content.PM.ScreenOrientation.Landscape)]
    public class MenuActivity : Activity
    {

        LoadStuff newLoad;
        SensorManager sensor_manager;
        IWindowManager window_manager;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);

            //make the title not appear
            RequestWindowFeature(WindowFeatures.NoTitle);
            //make it full screen
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            //wake lock the screen
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            // get all the sensor stuff
            sensor_manager = (SensorManager)GetSystemService (Context.SensorService);
            // LoadStuff reads screen size, density and rotation from this window manager, so it is
            // cast to the interface before the view is built.
            window_manager = GetSystemService (Context.WindowService).JavaCast<IWindowManager> ();

            newLoad = new LoadStuff (this, sensor_manager, window_manager);

            // finally, get everything put into place and on the screen
            SetContentView (newLoad);
        }



        protected override void OnResume ()
        {

            base.OnResume ();
            // OnResume also runs right after OnCreate, so tilt input starts on first display and
            // again after each pause.
            newLoad.StartSimulation ();
        }

        protected override void OnPause ()
        {

            base.OnPause ();
            newLoad.StopSimulation ();
        }
    }
}
