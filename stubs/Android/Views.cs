// Stand-in for the Android host (Mono.Android): Android.Views, Android.Widget and Android.Util,
// with only the members the game calls and those the host side (Device) needs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public class View
    {
        public View (Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Resources Resources {
            get { return Context.Resources; }
        }

        public int Id { get; set; }

        // set until the view is drawn; a new view is drawn once
        public bool IsDirty { get; private set; } = true;

        public event EventHandler Click;

        public bool PerformClick ()
        {
            Click?.Invoke (this, EventArgs.Empty);
            return Click != null;
        }

        public void Invalidate ()
        {
            IsDirty = true;
        }

        public void Draw (Canvas canvas)
        {
            IsDirty = false;
            OnDraw (canvas);
        }

        protected virtual void OnDraw (Canvas canvas)
        {
        }

        protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh)
        {
        }

        /// <summary>
        /// Unlike Android, which calls onSizeChanged only when the size differs from the last one
        /// and passes that old size, this stub calls it on every Layout with 0 by 0 as the old
        /// size.
        /// </summary>
        internal void Layout (int width, int height)
        {
            OnSizeChanged (width, height, 0, 0);
        }
    }

    public class Window
    {
        // what the activity asked for, in order, for the host to show
        public List<WindowFeatures> Features { get; } = new List<WindowFeatures> ();
        public List<WindowManagerFlags> Flags { get; } = new List<WindowManagerFlags> ();

        /// <summary>
        /// Unlike Android, which ORs the flags into the window's attributes so a repeat changes
        /// nothing, this stub appends every call, repeats and order included.
        /// </summary>
        public void AddFlags (WindowManagerFlags flags)
        {
            Flags.Add (flags);
        }
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80,
        Fullscreen = 0x400
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display ();
    }

    /// <summary>
    /// The device's screen, as Device sets it.
    /// </summary>
    public class Display
    {
        public SurfaceOrientation Rotation {
            get { return Device.Rotation; }
        }

        public void GetMetrics (DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Device.WidthPixels;
            outMetrics.HeightPixels = Device.HeightPixels;
            outMetrics.Xdpi = Device.Xdpi;
            outMetrics.Ydpi = Device.Ydpi;
        }
    }
}

namespace Android.Widget
{
    public class ImageButton : Android.Views.View
    {
        public ImageButton (Context context) : base (context)
        {
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}
