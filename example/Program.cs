// Plays the device for the game on the stand-in Android host (stubs/Android): starts the
// MainLauncher activity as Android's launcher does, then reads device input from standard input,
// one a line: tap NAME, tilt X Y Z, frames N, pause, resume, back.
using System;
using System.Linq;
using System.Threading;
using Android;
using Android.App;
using Android.Graphics;
using Android.Views;

Activity shown = null;
// the accelerometer's reading; at start the device lies flat
float[] reading = { 0, 0, 9.81f };
long frame = 0;

// whenever an activity comes to the front, its name and its window's features and flags
void ShowFront ()
{
    if (Device.Front != null && Device.Front != shown) {
        shown = Device.Front;
        Console.WriteLine (shown.GetType ().Name + ": " + string.Join (" ", shown.Window.Features.Select (feature => feature.ToString ()).Concat (shown.Window.Flags.Select (flags => flags.ToString ()))));
    }
}

// N frames at 60 a second; a paused activity is not on screen, so it gets no reading and no frame
void Frames (int count)
{
    var clock = System.Diagnostics.Stopwatch.StartNew ();
    for (int i = 1; i <= count; i++) {
        frame++;
        var front = Device.Front;
        if (front.IsResumed) {
            Device.Report (reading[0], reading[1], reading[2], frame * 1000000000L / 60);
            var view = front.ContentView;
            if (view != null && view.IsDirty) {
                var canvas = new Canvas ();
                view.Draw (canvas);
                var texts = canvas.Drawn.Where (drawn => drawn.Text != null).Select (drawn => "\"" + drawn.Text + "\"");
                var bitmaps = canvas.Drawn.Where (drawn => drawn.Bitmap != null).Select (drawn => drawn.Bitmap + "@" + (int)MathF.Round (drawn.X) + "," + (int)MathF.Round (drawn.Y));
                Console.WriteLine ("frame " + frame + ": " + string.Join (" ", texts.Concat (bitmaps)));
            }
        }
        var wait = TimeSpan.FromSeconds (i / 60.0) - clock.Elapsed;
        if (wait > TimeSpan.Zero)
            Thread.Sleep (wait);
    }
}

Device.Launch ();
ShowFront ();
string line;
while (Device.Front != null && (line = Console.ReadLine ()) != null) {
    var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault ()) {
    case "tap":
        var id = Device.Front.Resources.GetIdentifier (words[1], "id", null);
        var tapped = id == 0 ? null : Device.Front.FindViewById<View> (id);
        if (tapped == null)
            Console.WriteLine ("no view " + words[1]);
        else
            tapped.PerformClick ();
        break;
    case "tilt":
        reading = words.Skip (1).Select (float.Parse).ToArray ();
        break;
    case "frames":
        Frames (int.Parse (words[1]));
        break;
    case "pause":
        Device.Pause ();
        break;
    case "resume":
        Device.Resume ();
        break;
    case "back":
        Device.Back ();
        break;
    }
    ShowFront ();
}
