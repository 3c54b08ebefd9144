// Stand-in for the Android host: the one device the app runs on, as the host side (a test, or
// example/ playing the device) drives it. It keeps the activities, the display and the
// accelerometer; the device is one, so tests that use it run one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Hardware;
using Android.Views;

namespace Android
{
    public static class Device
    {
        // the display: 1280 x 720 pixels at 320 dpi, unless the host sets another
        public static int WidthPixels;
        public static int HeightPixels;
        public static float Xdpi;
        public static float Ydpi;
        public static SurfaceOrientation Rotation;

        public static readonly Sensor Accelerometer = new Sensor (SensorType.Accelerometer);

        internal static SensorManager SensorManager { get; private set; }
        internal static WindowManager WindowManager { get; } = new WindowManager ();

        // the started activities, the front one last
        public static List<Activity> Activities { get; } = new List<Activity> ();

        static Device ()
        {
            Reset ();
        }

        public static Activity Front {
            get { return Activities.LastOrDefault (); }
        }

        /// <summary>
        /// A new device: no activity, no listener, the display as it comes.
        /// </summary>
        public static void Reset ()
        {
            Activities.Clear ();
            SensorManager = new SensorManager ();
            WidthPixels = 1280;
            HeightPixels = 720;
            Xdpi = Ydpi = 320;
            Rotation = SurfaceOrientation.Rotation0;
        }

        /// <summary>
        /// Starts the activity whose [Activity] says MainLauncher = true, as the launcher does.
        /// </summary>
        public static Activity Launch ()
        {
            return Start (typeof (Device).Assembly.GetTypes ().Single (type => type.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true));
        }

        /// <summary>
        /// Pauses the activity in front and puts a new one of the type over it.
        /// </summary>
        public static Activity Start (Type type)
        {
            Front?.Pause ();
            var activity = (Activity)Activator.CreateInstance (type);
            Activities.Add (activity);
            activity.Create ();
            activity.Resume ();
            return activity;
        }

        // the home button
        public static void Pause ()
        {
            Front?.Pause ();
        }

        // coming back to the app
        public static void Resume ()
        {
            Front?.Resume ();
        }

        /// <summary>
        /// The back button: the front activity is paused and closed, the one below resumes.
        /// </summary>
        public static void Back ()
        {
            var closed = Front;
            closed.Pause ();
            Activities.Remove (closed);
            Front?.Resume ();
        }

        /// <summary>
        /// The accelerometer reads x, y, z in m/s², the timestamp in nanoseconds.
        /// </summary>
        public static void Report (float x, float y, float z, long timestamp)
        {
            SensorManager.Report (new SensorEvent (Accelerometer, timestamp, x, y, z));
        }
    }
}
