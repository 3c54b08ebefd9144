/*
 * Drives the game end to end through the stub Device: each test gets a fresh device, starts the
 * game from the launcher, and moves time on by reporting accelerometer readings stamped 1/60 s
 * apart. After each reading it draws the front content view into a recording Canvas. Helpers read
 * back the texts and bitmap names from that record. The Console output stands in for the speaker,
 * since the stub MediaPlayer prints one line when a sound starts or stops, so sound checks count
 * those lines. PowerUpsTests skip the device and call PowerUps directly with one-pixel sprites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android;
using Android.Graphics;
using Android.Hardware;
using Android.Views;
using Android.Widget;
using TeemoRunner;
using Xunit;

// The device of the stand-in is one, so the tests take it one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace TeemoRunner.Tests
{
    /// <summary>
    /// The game as it joins itself on the stand-in device: the start screen, a tap on StartButton,
    /// accelerometer readings a frame apart and frames drawn.
    /// </summary>
    public class GameTests
    {
        // what the speaker played
        readonly StringWriter speaker = new StringWriter ();
        // the timestamp of the last reading, in nanoseconds
        long time;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with no activities, a
        /// new SensorManager with no listeners, the default 1280 x 720 display and an empty speaker
        /// log.
        /// </summary>
        public GameTests ()
        {
            Device.Reset ();
            Console.SetOut (speaker);
        }

        /// <summary>
        /// Launch starts the MainLauncher activity, and the click on its StartButton brings the
        /// game up as the front activity.
        /// </summary>
        static void StartGame ()
        {
            Device.Launch ().FindViewById<ImageButton> (Resource.Id.StartButton).PerformClick ();
        }

        /// <summary>
        /// Draws with no new reading, so any movement comes from time passing alone; it throws if
        /// the front activity has no content view.
        /// </summary>
        static Canvas Draw ()
        {
            var canvas = new Canvas ();
            Device.Front.ContentView.Draw (canvas);
            return canvas;
        }

        // a reading of x, y and the earth's pull a frame after the last, then a frame
        Canvas Frame (float x = 0, float y = 0)
        {
            // 1000000000 / 60 truncates to 16666666 ns, so sixty frames advance time by 999999960
            // ns, not exactly one second.
            Device.Report (x, y, 9.81f, time += 1000000000L / 60);
            return Draw ();
        }

        // frames until the instructions give way to play
        Canvas Play ()
        {
            // The 10 s limit bounds the loop; if "Score" never shows, the last canvas is returned
            // and the caller's assertions fail on it.
            var deadline = DateTime.Now.AddSeconds (10);
            Canvas canvas;
            // The sleep lets wall time pass, because the countdown takes about four seconds of
            // real time however many frames are reported.
            while (!Texts (canvas = Frame ()).Any (text => text.StartsWith ("Score")) && DateTime.Now < deadline)
                Thread.Sleep (20);
            return canvas;
        }

        static List<string> Texts (Canvas canvas)
        {
            return canvas.Drawn.Where (drawn => drawn.Text != null).Select (drawn => drawn.Text).ToList ();
        }

        static float CharacterX (Canvas canvas)
        {
            // Single throws unless exactly one drawn bitmap name starts with "Astro", which makes
            // a missing or doubled character fail the test too.
            return canvas.Drawn.Single (drawn => drawn.Bitmap != null && drawn.Bitmap.StartsWith ("Astro")).X;
        }

        static int Asteroids (Canvas canvas)
        {
            // The anchored pattern counts names such as asteroid3 and skips asteroid_explode1.
            return canvas.Drawn.Count (drawn => drawn.Bitmap != null && Regex.IsMatch (drawn.Bitmap, @"^asteroid\d+$"));
        }

        int Played (string line)
        {
            // Counts only whole lines equal to the given text, so "♪ Song starts" is not matched
            // by any other sound's line.
            return speaker.ToString ().Split ('\n').Count (played => played == line);
        }

        // the character's move over ten frames tilted x, y
        float Steer (float x, float y)
        {
            Frame (x, y);
            Frame (x, y);
            // The start point is read on the third frame at the new tilt, and the result is the
            // move over the ten frames after it.
            var from = CharacterX (Frame (x, y));
            Canvas canvas = null;
            for (int i = 0; i < 10; i++)
                canvas = Frame (x, y);
            return CharacterX (canvas) - from;
        }

        [Fact]
        public void StartButtonOpensTheGameWithAClick ()
        {
            var home = Device.Launch ();
            Assert.IsType<HomePage> (home);
            Assert.Equal (new[] { WindowFeatures.NoTitle }, home.Window.Features);
            // Window.Flags keeps the AddFlags calls in order, so this also checks that Fullscreen
            // was added before KeepScreenOn.
            Assert.Equal (new[] { WindowManagerFlags.Fullscreen, WindowManagerFlags.KeepScreenOn }, home.Window.Flags);

            home.FindViewById<ImageButton> (Resource.Id.StartButton).PerformClick ();

            // Assert.IsType returns the cast value, so this checks both that MenuActivity is in
            // front and that its content view is a LoadStuff.
            Assert.IsType<LoadStuff> (Assert.IsType<MenuActivity> (Device.Front).ContentView);
            Assert.Equal (1, Played ("♪ ButtonClickSound starts"));
        }

        [Fact]
        public void InstructionsCountDownFourSecondsThenPlayBeginsWithMusic ()
        {
            StartGame ();
            var counts = new List<string> ();
            var started = DateTime.Now;
            Canvas canvas;
            while (!Texts (canvas = Frame ()).Any (text => text.StartsWith ("Score")) && DateTime.Now < started.AddSeconds (10)) {
                // Drawn[0] is the first thing drawn in the frame, so the instruction picture must
                // be drawn first on every countdown frame.
                Assert.Equal ("Instruction", canvas.Drawn[0].Bitmap);
                counts.Add (Texts (canvas).Single ());
                Thread.Sleep (20);
            }

            // Distinct keeps first appearances in order, so the counts must first appear as 4, 3,
            // 2, 1 in that order.
            Assert.Equal (new[] { "4", "3", "2", "1" }, counts.Distinct ().Take (4));
            Assert.InRange ((DateTime.Now - started).TotalSeconds, 3.5, 10);
            // The first frame of play already shows a score of 1.
            Assert.Equal (new[] { "Score: 1", "Lives: 5" }, Texts (canvas));
            Assert.Equal (1, Played ("♪ Song starts"));
        }

        [Fact]
        public void TiltSteersTheCharacterUntilTheScreensEdge ()
        {
            StartGame ();
            Play ();

            Assert.InRange (Steer (8, 0), -90, -60);
            Assert.InRange (Steer (-8, 0), 60, 90);

            // 1280 px at 320 dpi: the character, 127 px wide, stops with its right side at the edge
            Steer (-1000, 0);
            // The first Steer pushes the character to the edge; the second must then move it 0 px.
            Assert.Equal (0, Steer (-1000, 0));
            // The drawn X is the left side: 1280 - 127 = 1153, with a pixel either way for
            // rounding.
            Assert.InRange (CharacterX (Frame (-1000)), 1152, 1154);
            Steer (1000, 0);
            Assert.Equal (0, Steer (1000, 0));
            Assert.InRange (CharacterX (Frame (1000)), -1, 0);

            // frames drawn between readings step by the time since the last one
            Steer (-8, 0);
            var from = CharacterX (Frame (-8));
            Canvas canvas = null;
            for (int i = 0; i < 10; i++) {
                Thread.Sleep (16);
                canvas = Draw ();
            }
            // Ten sleeps of 16 ms come to about 160 ms, close to the ten frames over which a tilt
            // of -8 moves 60 to 90 px; the wide bounds allow for sleeps that run long.
            Assert.InRange (CharacterX (canvas) - from, 30, 1200);
        }

        [Fact]
        public void ScoreClimbsEachFrameAndAnAsteroidJoinsEachThousand ()
        {
            // a screen too short for anything falling to reach the character
            Device.HeightPixels = 64;
            StartGame ();
            var canvas = Play ();

            for (int score = 1; score <= 4500; score++) {
                Assert.Equal ("Score: " + score, Texts (canvas)[0]);
                // A worked case: score 1000 gives 1 + 999 / 1000 = 1 asteroid, score 1001 gives 2,
                // and from 4001 on the count stays at 5.
                Assert.Equal (Math.Min (5, 1 + (score - 1) / 1000), Asteroids (canvas));
                canvas = Frame ();
            }
            Assert.Equal ("Lives: 5", Texts (canvas)[1]);
        }

        [Fact]
        public void AsteroidHitsCostOneLifeEachUntilTheGameOverScreen ()
        {
            StartGame ();
            var canvas = Play ();
            // One counter runs across both loops, so 20000 and 40000 cap the whole run, not each
            // loop alone.
            int frames = 0;
            string lives;
            do {
                // The lives text is read before each frame, so when the loop ends it holds the
                // count from just before the hit.
                lives = Texts (canvas)[1];
                canvas = Frame ();
            } while (canvas.Drawn.All (drawn => drawn.Bitmap != "asteroid_explode1") && ++frames < 20000);
            // Substring (7) skips "Lives: ", so "Lives: 5" before the hit expects "Lives: 4" after
            // it.
            Assert.Equal ("Lives: " + (int.Parse (lives.Substring (7)) - 1), Texts (canvas)[1]);
            Assert.Equal (1, Played ("♪ Smack starts"));
            // the asteroid that hit starts again from the top
            for (int i = 0; i < 5; i++)
                Assert.DoesNotContain (Frame ().Drawn, drawn => drawn.Bitmap == "asteroid_explode1");

            string score;
            do {
                score = Texts (canvas)[0];
                canvas = Frame ();
            } while (canvas.Drawn.All (drawn => drawn.Bitmap != "gameOover") && ++frames < 40000);
            // The score text comes from the frame before game over, so "Score: 2999" then expects
            // "Score: 3000" on every game-over frame.
            var final = "Score: " + (int.Parse (score.Substring (7)) + 1);
            for (int i = 0; i < 10; i++) {
                Assert.Equal (final, Texts (canvas).Last ());
                canvas = Frame ();
            }
            Assert.Equal (new[] { "gameOover" }, canvas.Drawn.Where (drawn => drawn.Bitmap != null).Select (drawn => drawn.Bitmap));
            Assert.Equal (1, Played ("♪ Song starts"));
            Assert.Equal (1, Played ("♪ Song stops"));
            Assert.Equal (1, Played ("♪ Smack stops"));
            // MediaPlayer prints only when its state changes, so equal counts mean every apple
            // sound that started was also stopped.
            Assert.Equal (Played ("♪ Apple starts"), Played ("♪ Apple stops"));
            Assert.Equal (1, Played ("♪ Slain starts"));
        }

        [Fact]
        public void PauseLeavesTheGameDeafAndSilentResumeBringsItBackAndBackReturnsHome ()
        {
            StartGame ();
            // MenuActivity sits on top of the home page, which stays at index 0.
            var home = Device.Activities[0];
            Play ();
            Frame ();
            var x = CharacterX (Frame ());

            Device.Pause ();
            Assert.Equal (1, Played ("♪ Song stops"));
            // tilted hard while in the background: a reading that got through would throw the
            // character to the edge on the frames after resuming
            for (int i = 0; i < 20; i++)
                Device.Report (1000, 0, 9.81f, time += 1000000000L / 60);
            Device.Resume ();
            Draw ();
            // Assert.Equal with precision 1 compares the two values rounded to one decimal place.
            Assert.Equal (x, CharacterX (Frame ()), 1);
            // The second start comes from resuming after the first play start.
            Assert.Equal (2, Played ("♪ Song starts"));
            Assert.InRange (Steer (8, 0), -90, -60);

            // Back pauses and removes the game's activity, and the home page below it resumes.
            Device.Back ();
            Assert.Same (home, Device.Front);
            Assert.True (home.IsResumed);
        }

        [Fact]
        public void ReadingsFollowTheDisplayRotationAndOnlyTheAccelerometerSteers ()
        {
            StartGame ();
            Play ();

            // the screen's x is the device's x, y, -x or -y as the display turns; tilting toward
            // the screen's +x moves the character left
            Device.Rotation = SurfaceOrientation.Rotation0;
            // With the display unturned, device x steers and device y moves the character by 5 px
            // at most.
            Assert.InRange (Steer (8, 0), -90, -60);
            Assert.InRange (Steer (0, 8), -5, 5);
            Device.Rotation = SurfaceOrientation.Rotation90;
            Assert.InRange (Steer (0, 8), 60, 90);
            Assert.InRange (Steer (8, 0), -5, 5);
            Device.Rotation = SurfaceOrientation.Rotation180;
            Assert.InRange (Steer (8, 0), 60, 90);
            Assert.InRange (Steer (0, 8), -5, 5);
            Device.Rotation = SurfaceOrientation.Rotation270;
            Assert.InRange (Steer (0, 8), -90, -60);
            Assert.InRange (Steer (8, 0), -5, 5);

            var game = (LoadStuff)Device.Front.ContentView;
            // GetDefaultSensor never returns this sensor, so its reading is passed straight to the
            // game's OnSensorChanged.
            var compass = new Sensor (SensorType.MagneticField);
            var x = CharacterX (Frame ());
            for (int i = 0; i < 10; i++) {
                Device.Report (0, 0, 9.81f, time += 1000000000L / 60);
                // The display is still at Rotation270, where device y steers, so a y of 40 would
                // move the character if the game took this compass reading as a tilt.
                game.OnSensorChanged (new SensorEvent (compass, time, 0, 40, 0));
                x = CharacterX (Draw ());
            }
            Assert.Equal (x, CharacterX (Frame ()), 1);
        }
    }

    /// <summary>
    /// The falling cherry and mushroom; a display width of 1 puts every x at 0.
    /// </summary>
    public class PowerUpsTests
    {
        /// <summary>
        /// A 1 x 1 sprite, small enough that only a character x of 0, where every power-up falls,
        /// can meet it.
        /// </summary>
        static readonly Bitmap Sprite = new Bitmap ("Cherry", 1, 1);

        [Fact]
        public void CaughtCherryAddsALifeAndAMissedOneResetsAtTheBottom ()
        {
            var score = new LivesAndScore ();
            // DontDraw starts true so the test can check that a catch clears it.
            var caught = new PowerUps (720, 1) { DontDraw = true };
            var canvas = new Canvas ();
            // Each call moves the cherry one step; the loop ends when the cherry is caught or
            // reaches the bottom.
            while (!caught.HitCherry)
                caught.DrawCherry (canvas, 0, 400, Sprite, score);
            Assert.Equal (6, score.lives);
            Assert.True (caught.HitTheTeemo);
            Assert.False (caught.DontDraw);

            var missed = new PowerUps (720, 1) { DontDraw = true };
            canvas = new Canvas ();
            while (!missed.HitCherry)
                missed.DrawCherry (canvas, 500, 400, Sprite, score);
            // Still 6: the missed cherry adds no life to the same score object.
            Assert.Equal (6, score.lives);
            Assert.False (missed.HitTheTeemo);
            // The last position drawn before the reset is 710; after HitCherry is cleared, the
            // next cherry is drawn at 10.
            Assert.Equal (710, canvas.Drawn.Last ().Y);
            missed.HitCherry = false;
            missed.DrawCherry (canvas, 500, 400, Sprite, score);
            Assert.Equal (10, canvas.Drawn.Last ().Y);
        }

        [Fact]
        public void CaughtMushroomChangesTheSpeedByTwoOrMinusOneAndAMissedOneResets ()
        {
            // two catches in three are good mushrooms; thirty catches see both
            var caught = new PowerUps (720, 1);
            var canvas = new Canvas ();
            var changes = new HashSet<int> ();
            for (int i = 0; i < 30; i++) {
                // Velocity is reset to 10 every round, so each entry is the change from one catch
                // alone.
                int velocity = 10;
                caught.HitShroom = false;
                while (!caught.HitShroom)
                    velocity = caught.DrawShroom (canvas, 0, 400, Sprite, velocity);
                changes.Add (velocity - 10);
            }
            // The set, in order, must be exactly -1 and 2: over thirty catches both kinds appear
            // and no other change does.
            Assert.Equal (new[] { -1, 2 }, changes.OrderBy (change => change));
            Assert.True (caught.HitTheTeemo);

            var missed = new PowerUps (720, 1);
            canvas = new Canvas ();
            while (!missed.HitShroom)
                Assert.Equal (10, missed.DrawShroom (canvas, 500, 400, Sprite, 10));
            Assert.False (missed.HitTheTeemo);
            missed.HitShroom = false;
            missed.DrawShroom (canvas, 500, 400, Sprite, 10);
            // Unlike the cherry, a new mushroom is drawn first at y 8.
            Assert.Equal (8, canvas.Drawn.Last ().Y);
        }
    }
}
