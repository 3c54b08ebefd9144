using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Hardware;
using Android.Media;
using Android.Util;

namespace TeemoRunner
{
	/// <summary>
	/// The View that does all the Simulation stuff
	/// </summary>
	class LoadStuff : View, ISensorEventListener                                    // A view that we draw on.
	{ 
		/// <summary>
		/// Gets or sets the score and lives.
		/// </summary>
		/// <value>The score stuff.</value>
		LivesAndScore ScoreStuff = new LivesAndScore ();

		//A New PowerUp Object
		PowerUps newpower;

		SensorManager sensor_manager;
		Sensor accel_sensor;
		/// <summary>
		/// Character size in meters; it sets the sprite size through meters_to_pixels and the
		/// margin in Bounds.
		/// </summary>
		static  public float Character_Size = 0.01f;
		/// <summary>
		/// The bounds of the area the character may move in, in meters
		/// </summary>
		public PointF Bounds {
			get;
			private set;
		}

		/// <summary>
		/// The character bitmap array which holds each step of the animation
		/// </summary>
		Bitmap[] character = new Bitmap[33];

		/// <summary>
		/// The asteroids bitmaps array, this will be rotated however many times
		/// to give the illusion of the asteroids moving(which they are) 
		/// </summary>
		Bitmap[] mAsteroids = new Bitmap[12];

		/// <summary>
		/// These are the explosion sprites
		/// </summary>
		Bitmap[] mExplosions = new Bitmap[8];

		/// <summary>
		/// This is some fun code, I'm calculating how many meters there are
		/// to pixels in order to have the image have all the dimesions match up
		/// with the size of the teemo sprite. the meters matched up with the Teemo Sprite
		/// </summary>
		float meters_to_pixels_x;
		float meters_to_pixels_y;

		/// <summary>
		/// Just some white paint to draw the score and lives via strings
		/// </summary>
		Paint WhitePen;

		/// All your instance variables
		Bitmap InstructionPage;
		Bitmap CherryUP;
		Bitmap BadMushroom;
		Bitmap GoodMushroom;

		/// <summary>
		/// The main background images, far means far away and they 
		/// appear differently in order to show Depth(which is why I did it lol) 
		/// </summary>
		Bitmap mBackgroundImageFar, mBackgroundImageNear;

		/// <summary>
		/// These are varibles in order to get other sprites scrolling, 
		/// the background.
		/// </summary>
		int mBGFarMoveX, mBGNearMoveX;


		/// <summary>
		/// This is just a counter to tell when to change to the next sprite	
		/// </summary>
		int index = 0;

		/// <summary>
		/// This sees if the game is over.
		/// </summary>
		bool GameOver = false;

		bool WhichShroom = false;

		/// <summary>
		/// This gets sets the current position for the character.
		/// </summary>
		float CharPosX;
		float CharPosY;

		// All the timer stuff
		bool DoneTimer = false;
		System.Timers.Timer _Timer;
		int _countSeconds;

		// We must save the last timestamp from the last event
		long sensor_timestamp  = 0;// the timestamp of the most recent event, used to compute elapsed time.
		long cpu_timestamp = 0;// the timestamp of the most recent event, used to compute elapsed time.

		// the physics simulation that moves the character
		ParticleSystem particles;


		System.Random rand = new System.Random();

		// the falling speed of the asteroids
		int Velocity = 10;

		Display display;

		// get variables to store the size of the screen
		float DisplayWidth;
		float DisplayHeight;

		Bitmap gameoverscreen;

		// the point the character is drawn relative to
		PointF origin = new PointF ();

		// the most recent values of the accelerometer
		PointF sensor_values = new PointF ();

		// the main list of projectives that we're actually drawing, these are the currently active projecives
		List<Projective> pList = new List<Projective>();

		//List of asteroids that will be added later in the game
		List<Projective> extraPp = new List<Projective>();

		// The music and sound effects
		MediaPlayer BackGroundMusic;
		MediaPlayer Slain;
		MediaPlayer Smack;
		MediaPlayer Apple;
		/// <summary>
		/// Initializes a new instance of the <see cref="TeemoRunner.LoadStuff"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="sensorManager">Sensor manager.</param>
		/// <param name="window">Window.</param>
		public LoadStuff (Context context, SensorManager sensorManager, IWindowManager window) : base (context)
		{
			Bounds = new PointF();

			BackGroundMusic = MediaPlayer.Create (context, Resource.Raw.Song);
			Slain = MediaPlayer.Create (context, Resource.Raw.Slain);
			Smack = MediaPlayer.Create (context, Resource.Raw.Smack);
			Apple = MediaPlayer.Create (context, Resource.Raw.Apple);
			BackGroundMusic.SetVolume (.3f, .3f);
			Slain.SetVolume (1,1);
			Smack.SetVolume (1,1);
			Apple.SetVolume (1,1);



			// get the accelerometer
			sensor_manager = sensorManager;

			// Start the timer for the Instructions
			_Timer = new System.Timers.Timer ();
			_Timer.Interval = 1000; 
			_countSeconds = 4; 
			// Elapsed fires on a thread-pool thread, not the UI thread, while OnDraw reads
			// _countSeconds and DoneTimer. Counting down from 4 once a second shows 4, 3, 2, 1 and
			// ends the instructions after about four seconds.
			_Timer.Elapsed += (sender, e) => {
				_countSeconds--;
				if (_countSeconds == 0) {
					DoneTimer = true;
					_Timer.Stop ();
				}
			};
			_Timer.Enabled = true; 

			// start the sensor
			accel_sensor = sensor_manager.GetDefaultSensor (SensorType.Accelerometer);

			// get the display metrics, screen size in inches and pixels
			var metrics = new DisplayMetrics ();
			window.DefaultDisplay.GetMetrics (metrics);
			DisplayWidth = metrics.WidthPixels;
			DisplayHeight = metrics.HeightPixels;
			//Set the size of the PowerUps
			newpower = new PowerUps (DisplayHeight, DisplayWidth);

			// calculate the conversion factors between screen coordinates and meters.
			meters_to_pixels_x = metrics.Xdpi / 0.0254f;
			meters_to_pixels_y = metrics.Ydpi / 0.0254f;

			for (int i = 0; i < 5; i++) {
				extraPp.Add (new Projective(DisplayHeight, DisplayWidth));
			}
			display = window.DefaultDisplay;

			// finally, create a particle system simulation
			particles = new ParticleSystem (this);

			// color our text white
			WhitePen = new Paint ();
			WhitePen.AntiAlias = true;
			WhitePen.Color = Color.AntiqueWhite;
			WhitePen.SetStyle (Paint.Style.FillAndStroke);
			WhitePen.TextSize = (int)DisplayWidth / 10;


			// Must run after the display size and meters_to_pixels are set, because every bitmap
			// is scaled from them; OnSizeChanged also reads character[0].
			LoadBitmaps();
		}

		/// <summary>
		/// Starts the simulation
		/// </summary>
		public void StartSimulation()
		{
			sensor_manager.RegisterListener(this, accel_sensor, SensorDelay.Game);
		}

		/// <summary>
		/// Stops the simulation
		/// </summary>
		public void StopSimulation()
		{
			sensor_manager.UnregisterListener (this);
			BackGroundMusic.Stop ();
			// a stopped player must be prepared again before CheckState can start it on resume
			BackGroundMusic.Prepare ();
		}


		/// <summary>
		/// Handles window widget size change
		/// @param w  the new width.
		/// @param h  the new height.
		/// @param oldw  the old width.
		/// @param oldh  the old height.
		/// </summary>
		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			// Centers the character sprite. Bounds is half the screen size in meters less the
			// character size, the distance the particle may move either way from origin. At 1280
			// px and 12598 px/m: (0.1016 - 0.01) / 2 is about 0.046 m.
			origin.Set ((w - character[0].Width) * 0.5f, (h - character [0].Height) * 0.5f);
			Bounds.X = (w / meters_to_pixels_x - Character_Size) * 0.5f;
			Bounds.Y = (h / meters_to_pixels_y - Character_Size) * 0.5f;
		}

		/// <summary>
		/// What is drawn during the Belle Epoche of Teemo Making
		/// </summary>
		/// <param name="canvas">A simple Canvas</param>
		protected override void OnDraw(Canvas canvas)
		{

			// figure out what is put onscreen
			CheckState ();
			if (DoneTimer == false) {
				canvas.DrawBitmap (InstructionPage, 0, 0, null);
				canvas.DrawText (_countSeconds.ToString (), DisplayWidth/ 4f, DisplayHeight - DisplayHeight / 10f, WhitePen);
			} else {
				if (ScoreStuff.lives > 0) {
					// GameOver is re-armed on every live frame so the block below runs once, on
					// the first frame with no lives left.
					GameOver = true;
					DrawBackground (canvas);
					DrawCharacter (canvas);
					DrawPowerups (canvas);
					DrawProjectives (canvas);
					canvas.DrawText ("Score: " + ScoreStuff.score.ToString (), DisplayWidth / 12f, DisplayHeight / 8, WhitePen);
					canvas.DrawText ("Lives: " + ScoreStuff.lives.ToString (), DisplayWidth / 12f, DisplayHeight / 12, WhitePen);
				} 

				// A separate check rather than an else, so a frame in which the last life is lost
				// already draws the game-over screen over it.
				if (ScoreStuff.lives <= 0) {
					if (GameOver) {
						BackGroundMusic.Stop ();
						Smack.Stop ();
						Apple.Stop ();
						Slain.Start ();
						GameOver = false;
					}
					canvas.DrawBitmap (gameoverscreen, 0, 0, null);
					// CheckState shrinks the text to a sixteenth of the width before this on every
					// frame, so the size is set back here each frame.
					WhitePen.TextSize = (int)DisplayWidth / 10;
					canvas.DrawText ("Score: " + ScoreStuff.score.ToString (), DisplayWidth / 4f, DisplayHeight - DisplayHeight / 4f, WhitePen);
				}
			}



			// Requesting a redraw from inside OnDraw keeps the game loop running; score, scrolling
			// and asteroid movement all advance once per frame.
			Invalidate ();
		}

		/// <summary>
		/// this draws every projectile pertaining to the pList List
		/// </summary>
		/// <param name="canvas">Canvas.</param>
		void DrawProjectives(Canvas canvas)
		{
			foreach (Projective b in pList) 
			{
				b.DrawProjectiles (canvas, CharPosX, CharPosY, mExplosions, mAsteroids, ScoreStuff, Velocity);
				if (b.GotHit) {
					// The final hit plays no smack, leaving the game-over sound on its own. GotHit
					// is cleared so one hit plays once.
					if (ScoreStuff.lives >= 1) {
						Smack.Start ();
						
					}
					b.GotHit = false;
				}
			}
		}

		/// <summary>
		/// Draws the Character Sprite
		/// </summary>
		/// <param name="canvas">Canvas.</param>
		void DrawCharacter(Canvas canvas)
		{
			// compute how long it has been since the last event and current sensor readings
			// sensor time is in nanoseconds, a tick is 100 of them
			long t = sensor_timestamp + (System.DateTime.Now.Ticks - cpu_timestamp) * 100;

			// we update the simulation here.
			particles.Update (sensor_values.X / 4, 0, t);

			// the cartesian coordinates of the character must be converted into
			// pixel values in order to draw it on the screen. left and top
			// are recomputed here on every draw.

			CharPosX = origin.X + (particles.Char.Location.X * meters_to_pixels_x);
			// Screen y grows downward, so the physics y is subtracted. Only tilt on X moves the
			// character, since Update is given 0 for the y axis.
			CharPosY = origin.Y - (particles.Char.Location.Y * meters_to_pixels_y);
			// Wrapping before the increment means frames 1 to 32 are drawn; character[0] is only
			// used for sizing.
			if (index == 32) {
				index = 0;
			}
			index++;
			// Moves the sprite to 1.5 times its y; with origin.Y at 300 px it is drawn at 450 px.
			CharPosY = CharPosY + CharPosY / 2;
			canvas.DrawBitmap (character [index], CharPosX, CharPosY, null);
		}

		/// <summary>
		/// Draws the background sprite
		/// </summary>
		/// <param name="canvas">Canvas.</param>
		void DrawBackground(Canvas canvas)
		{
			// increment the backgrounds
			mBGFarMoveX--;

			//this is an arbitrary score increment
			ScoreStuff.score += 1;
			// The near layer scrolls four times faster than the far one to give depth.
			mBGNearMoveX -= 4;

			// calculate the cap on the scrolling
			int yPos = (mBackgroundImageFar.Height - -(mBGFarMoveX));
			// yPos is the image height plus the negative offset. With height 720 and offset -100,
			// one copy is drawn at y 100 and a second at -620 to fill the gap above it; at offset
			// -720 it wraps to 0.
			if (yPos <= 0) 
			{
				mBGFarMoveX = 0;
				canvas.DrawBitmap (mBackgroundImageFar, 0, -mBGFarMoveX, null);
			} 
			else 
			{
				canvas.DrawBitmap (mBackgroundImageFar, 0, -mBGFarMoveX, null);
				canvas.DrawBitmap (mBackgroundImageFar, 0, -yPos, null);
			}

			// calculate the cap, another arbitrary scrolling calculation
			int yPos2 = (mBackgroundImageNear.Height - -(mBGNearMoveX));
			if (yPos2 <= 0) {
				mBGNearMoveX = 0;
				canvas.DrawBitmap (mBackgroundImageNear, 0, -mBGNearMoveX, null);
			} 
			else {
				canvas.DrawBitmap (mBackgroundImageNear, 0, -mBGNearMoveX, null);
				canvas.DrawBitmap (mBackgroundImageNear, 0, -yPos2, null);
			}
		}

		void DrawPowerups(Canvas canvas)
		{
			//random generator for the powerup
			if (rand.Next (0, 350) == 100 && newpower.DontDraw == false) {
				// One chance in 350 per frame to spawn a cherry while none is showing. Next's
				// upper bound is exclusive, so x stays at least 51 px from the right edge.
				newpower.HitCherry = false;
				newpower.x = rand.Next (0, (int)DisplayWidth - 50);
				newpower.DontDraw = true;
			}

			//draw the powerup
			if (newpower.HitCherry == false && newpower.DontDraw == true) {
				newpower.DrawCherry (canvas, CharPosX, CharPosY, CherryUP, ScoreStuff);
			}

			//sound when hit
			if (newpower.HitTheTeemo == true) {
				Apple.Start ();
				newpower.HitTheTeemo = false;
			}

			//random generator for the shroom
			if (rand.Next (0, 500) == 50 && newpower.DontDraw2 == false) {
				// One chance in 500 per frame, then a coin flip picks the bad (true) or good
				// (false) mushroom.
				newpower.HitShroom = false;
				newpower.x2 = rand.Next (0, (int)DisplayWidth - 50);
				newpower.DontDraw2 = true;
				if (rand.Next (0, 2) == 1) {
					WhichShroom = true;
				} else {
					WhichShroom = false;
				}
			}

			//draw the shroom
			if (newpower.HitShroom == false && newpower.DontDraw2 == true && WhichShroom == true) {
				// DrawShroom returns the asteroid speed, so its result must be stored back into
				// Velocity for the change to take effect.
				Velocity = newpower.DrawShroom (canvas, CharPosX, CharPosY, BadMushroom, Velocity);
			}

			if (newpower.HitShroom == false && newpower.DontDraw2 == true && WhichShroom == false) {
				Velocity = newpower.DrawShroom (canvas, CharPosX, CharPosY, GoodMushroom, Velocity);
			}
		}	
		/// <summary>
		/// This checks the games state, i.e. adds asteroids as the score
		/// rises and starts the music once the instructions are done.
		/// </summary>
		public void CheckState()
		{
			//when the score reaches 0, 1000, 2000, 3000, 4000 add a new asteroid
			for (int i = 0; i < 5; i++) {
				// Runs every frame, so Contains keeps each asteroid from being added twice. The
				// first goes in at score 0, so play starts with one asteroid and reaches five at
				// 4000.
				if (ScoreStuff.score >= i*1000 && pList.Contains(extraPp[i]) == false) {
					pList.Add (extraPp [i]);
				}
			}

			if (DoneTimer == true) {
				// No music once the lives are gone: the game-over screen stopped it for good.
				if (ScoreStuff.lives > 0)
					BackGroundMusic.Start ();
				WhitePen.TextSize = (int)DisplayWidth / 16;
			}
		}

		public void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy) { }


		/// <summary>
		/// For every sensor event, check to see if the X, Y, and Z axis Acceleration
		/// changes. change saved values to the new values,
		/// </summary>
		/// <param name="e">E.</param>
		public void OnSensorChanged(SensorEvent e)
		{
			// acquire values for x and y sensors for the accelerometer
			if (e.Sensor.Type != SensorType.Accelerometer)
				return;

			// map the sensor axes to the screen rotation
			switch (display.Rotation) 
			{
			// Remaps device axes to screen axes, so sensor_values follows the screen whichever way
			// the display is rotated.
			case SurfaceOrientation.Rotation0:
				sensor_values.Set (e.Values [0], e.Values [1]);
				break;
			case SurfaceOrientation.Rotation90:
				sensor_values.Set (-e.Values [1], e.Values [0]);
				break;
			case SurfaceOrientation.Rotation180:
				sensor_values.Set (-e.Values [0], -e.Values [1]);
				break;
			case SurfaceOrientation.Rotation270:
				sensor_values.Set (e.Values [1], -e.Values [0]);
				break;
			}

			// Both clocks are saved so DrawCharacter can add the time elapsed since this event to
			// the sensor timestamp.
			sensor_timestamp = e.Timestamp;
			cpu_timestamp = DateTime.Now.Ticks;
		}

		void LoadBitmaps()
		{
			//integer variable to determine the width/height of the bitmap image passed in
			int spriteWidth = (int)(Character_Size * meters_to_pixels_x + 2);
			// Sprite size in pixels is Character_Size meters plus 2. At 12598 px/m: 0.01 x 12598 +
			// 2 is about 127.98, truncated to 127.
			int spriteHeight = (int) (Character_Size * meters_to_pixels_y + 2);


			// Load the 'bitmaps', scaled to the size of the screen
			Bitmap backgroundImageFar = BitmapFactory.DecodeResource(Resources,Resource.Drawable.background_a);
			mBackgroundImageFar = Bitmap.CreateScaledBitmap(backgroundImageFar, (int)DisplayWidth, (int)DisplayHeight, true);

			// Load the 'bitmaps', scaled to the size of the screen
			Bitmap backgroundImageNear = BitmapFactory.DecodeResource(Resources,Resource.Drawable.background_b);
			mBackgroundImageNear = Bitmap.CreateScaledBitmap(backgroundImageNear, (int)DisplayWidth, (int)DisplayHeight, true);

			Bitmap GGEasy = BitmapFactory.DecodeResource(Resources, Resource.Drawable.gameOover);
			gameoverscreen = Bitmap.CreateScaledBitmap (GGEasy, (int)DisplayWidth, (int)DisplayHeight, true);

			Bitmap CherryAgain = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Cherry);
			CherryUP = Bitmap.CreateScaledBitmap (CherryAgain, spriteWidth, spriteHeight, true);
			// Load the 'bitmaps', scaled to the size of the screen
			Bitmap instructionImage = BitmapFactory.DecodeResource(Resources,Resource.Drawable.Instruction);
			InstructionPage = Bitmap.CreateScaledBitmap(instructionImage, (int)DisplayWidth, (int)DisplayHeight, true);

			//loading in the Bad Shroom
			Bitmap shroomentry = BitmapFactory.DecodeResource(Resources, Resource.Drawable.BadShroom);
			BadMushroom = Bitmap.CreateScaledBitmap(shroomentry, spriteWidth, spriteHeight, true);

			//Loadin in the Good Shroom
			Bitmap Nicemushy = BitmapFactory.DecodeResource(Resources, Resource.Drawable.GoodShroom);
			GoodMushroom = Bitmap.CreateScaledBitmap (Nicemushy, spriteWidth, spriteHeight, true);

			//Pull in the main Character Image
			Bitmap Astro1 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Astro1);
			Bitmap Astro2 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Astro2);
			Bitmap Astro3 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Astro3);
			Bitmap Astro4 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Astro4);
			Bitmap Astro5 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Astro5);
			Bitmap Astro6 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Astro6);

			// Six poses, three frames each, played forward then back; 33 entries match the array
			// length and the wrap at 32.
			character [0] = Bitmap.CreateScaledBitmap (Astro1, spriteWidth, spriteHeight, true);
			character [1] = Bitmap.CreateScaledBitmap (Astro1, spriteWidth, spriteHeight, true);
			character [2] = Bitmap.CreateScaledBitmap (Astro1, spriteWidth, spriteHeight, true);
			character [3] = Bitmap.CreateScaledBitmap (Astro2, spriteWidth, spriteHeight, true);
			character [4] = Bitmap.CreateScaledBitmap (Astro2, spriteWidth, spriteHeight, true);
			character [5] = Bitmap.CreateScaledBitmap (Astro2, spriteWidth, spriteHeight, true);
			character [6] = Bitmap.CreateScaledBitmap (Astro3, spriteWidth, spriteHeight, true);
			character [7] = Bitmap.CreateScaledBitmap (Astro3, spriteWidth, spriteHeight, true);
			character [8] = Bitmap.CreateScaledBitmap (Astro3, spriteWidth, spriteHeight, true);
			character [9] = Bitmap.CreateScaledBitmap (Astro4, spriteWidth, spriteHeight, true);
			character [10] = Bitmap.CreateScaledBitmap (Astro4, spriteWidth, spriteHeight, true);
			character [11] = Bitmap.CreateScaledBitmap (Astro4, spriteWidth, spriteHeight, true);
			character [12] = Bitmap.CreateScaledBitmap (Astro5, spriteWidth, spriteHeight, true);
			character [13] = Bitmap.CreateScaledBitmap (Astro5, spriteWidth, spriteHeight, true);
			character [14] = Bitmap.CreateScaledBitmap (Astro5, spriteWidth, spriteHeight, true);
			character [15] = Bitmap.CreateScaledBitmap (Astro6, spriteWidth, spriteHeight, true);
			character [16] = Bitmap.CreateScaledBitmap (Astro6, spriteWidth, spriteHeight, true);
			character [17] = Bitmap.CreateScaledBitmap (Astro6, spriteWidth, spriteHeight, true);
			character [18] = Bitmap.CreateScaledBitmap (Astro5, spriteWidth, spriteHeight, true);
			character [19] = Bitmap.CreateScaledBitmap (Astro5, spriteWidth, spriteHeight, true);
			character [20] = Bitmap.CreateScaledBitmap (Astro5, spriteWidth, spriteHeight, true);
			character [21] = Bitmap.CreateScaledBitmap (Astro4, spriteWidth, spriteHeight, true);
			character [22] = Bitmap.CreateScaledBitmap (Astro4, spriteWidth, spriteHeight, true);
			character [23] = Bitmap.CreateScaledBitmap (Astro4, spriteWidth, spriteHeight, true);
			character [24] = Bitmap.CreateScaledBitmap (Astro3, spriteWidth, spriteHeight, true);
			character [25] = Bitmap.CreateScaledBitmap (Astro3, spriteWidth, spriteHeight, true);
			character [26] = Bitmap.CreateScaledBitmap (Astro3, spriteWidth, spriteHeight, true);
			character [27] = Bitmap.CreateScaledBitmap (Astro2, spriteWidth, spriteHeight, true);
			character [28] = Bitmap.CreateScaledBitmap (Astro2, spriteWidth, spriteHeight, true);
			character [29] = Bitmap.CreateScaledBitmap (Astro2, spriteWidth, spriteHeight, true);
			character [30] = Bitmap.CreateScaledBitmap (Astro1, spriteWidth, spriteHeight, true);
			character [31] = Bitmap.CreateScaledBitmap (Astro1, spriteWidth, spriteHeight, true);
			character [32] = Bitmap.CreateScaledBitmap (Astro1, spriteWidth, spriteHeight, true);

			//integer variable to determine the width/height of the bitmap image passed in
			spriteWidth = (int)(Character_Size*2 * meters_to_pixels_x + 2);
			// Asteroids are twice the character size: at 12598 px/m, 253 px against 127.
			spriteHeight = (int) (Character_Size*2 * meters_to_pixels_y + 2);

			//variables to bring in images 
			Bitmap asteroid01 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid01);
			Bitmap asteroid02 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid02);
			Bitmap asteroid03 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid03);
			Bitmap asteroid04 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid04);
			Bitmap asteroid05 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid05);
			Bitmap asteroid06 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid06);
			Bitmap asteroid07 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid07);
			Bitmap asteroid08 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid08);
			Bitmap asteroid09 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid09);
			Bitmap asteroid10 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid10);
			Bitmap asteroid11 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid11);
			Bitmap asteroid12 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid12);

			// Stored in reverse, so the animation index running up from 0 shows asteroid12 down to
			// asteroid01.
			mAsteroids [11] = Bitmap.CreateScaledBitmap(asteroid01, spriteWidth, spriteHeight, true);
			mAsteroids [10] = Bitmap.CreateScaledBitmap(asteroid02, spriteWidth, spriteHeight, true);
			mAsteroids [9] = Bitmap.CreateScaledBitmap(asteroid03, spriteWidth, spriteHeight, true);
			mAsteroids [8] = Bitmap.CreateScaledBitmap(asteroid04, spriteWidth, spriteHeight, true);
			mAsteroids [7] = Bitmap.CreateScaledBitmap(asteroid05, spriteWidth, spriteHeight, true);
			mAsteroids [6] = Bitmap.CreateScaledBitmap(asteroid06, spriteWidth, spriteHeight, true);
			mAsteroids [5] = Bitmap.CreateScaledBitmap(asteroid07, spriteWidth, spriteHeight, true);
			mAsteroids [4] = Bitmap.CreateScaledBitmap(asteroid08, spriteWidth, spriteHeight, true);
			mAsteroids [3] = Bitmap.CreateScaledBitmap(asteroid09, spriteWidth, spriteHeight, true);
			mAsteroids [2] = Bitmap.CreateScaledBitmap(asteroid10, spriteWidth, spriteHeight, true);
			mAsteroids [1] = Bitmap.CreateScaledBitmap(asteroid11, spriteWidth, spriteHeight, true);
			mAsteroids [0] = Bitmap.CreateScaledBitmap(asteroid12, spriteWidth, spriteHeight, true);

			//variable to bring in images
			mExplosions [0] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode1);
			// Explosion frames are not scaled; each image fills two slots to make eight.
			mExplosions [1] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode1);
			mExplosions [2] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode2);
			mExplosions [3] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode2);
			mExplosions [4] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode3);
			mExplosions [5] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode3);
			mExplosions [6] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode4);
			mExplosions [7] = BitmapFactory.DecodeResource(Resources, Resource.Drawable.asteroid_explode4);

		}

	}

	/// <summary>
	/// Particle system that moves the character sprite
	/// </summary>
	class ParticleSystem
	{
		public long       last_t;
		public float   last_delta_t;
		public  LoadStuff sim_view;
		public Particle Char 
		{
			get;
			private set;
		}

		/// <summary>
		/// Ats the new particle system, with the view passed in
		/// </summary>
		/// <returns>The particle system.</returns>
		/// <param name="view">View.</param>
		public ParticleSystem(LoadStuff view) 
		{ 
			sim_view = view;
			Char = new Particle (this);
		}

		/// <summary>
		/// Updates the position of the underlying sprites
		/// </summary>
		/// <param name="sx">Sx.</param>
		/// <param name="sy">Sy.</param>
		/// <param name="timestamp">Timestamp.</param>
		void UpdatePositions(float sx, float sy, long timestamp)

		{
			// The first call only stores the time and the second only the step length; physics
			// starts on the third call, when a previous step exists for dTC. Timestamps are in
			// nanoseconds, so 16000000 becomes 0.016 s.
			if (last_t != 0) 
			{
				// the change in time between each event
				float dT = (timestamp - last_t) * (1.0f / 1000000000.0f);
				if (last_delta_t != 0) {
					// Ratio of this step to the last one, for the time-corrected step: 0.016 s
					// after a 0.020 s step gives 0.8.
					float dTC = dT / last_delta_t;
					Char.ComputePhysics (sx, sy, dT, dTC);
				}
				last_delta_t = dT;
			}
			last_t = timestamp;
		}

		/// <summary>
		/// Updates the underlying sprites,i.e. changes their positions
		/// and checks for collisions
		/// </summary>
		/// <param name="sx">Sx.</param>
		/// <param name="sy">Sy.</param>
		/// <param name="now">Now.</param>
		public void Update(float sx, float sy, long now)
		{
			UpdatePositions(sx, sy, now);
			// The clamp runs after every move, so Location stays within plus or minus Bounds
			// between updates.
			Char.ResolveCollisionWithBounds ();
		}
	}

	/// <summary>
	/// Particle class which will move the sprites around the screen
	/// and update their positions
	/// </summary>
	class Particle
	{
		ParticleSystem system;
		float friction;

		//change in Location to make the particles move around the screen
		public PointF Location {
			get;
			private set;
		}
		PointF prev_location = new PointF();
		PointF accel = new PointF ();

		/// <summary>
		/// Initializes a new instance of the <see cref="TeemoRunner.Particle"/> class
		/// </summary>
		/// <param name="ssystem">Ssystem.</param>
		public Particle(ParticleSystem ssystem)
		{
			system = ssystem;
			Location = new PointF ();
			friction = 0.1f;
		}

		/// <summary>
		/// Computes the physics of the sprites movements and their gravity so they
		/// looklike they're floating
		/// </summary>
		/// <param name="sx">Sx.</param>
		/// <param name="sy">Sy.</param>
		/// <param name="dT">D.</param>
		/// <param name="dTC">Dt.</param>
		public void ComputePhysics(float sx, float sy, float dT, float dTC)
		{
			float ms_2_s2 = 1000.0f;
			// Force and mass scale cancel, so ax is simply -sx; a sensor X of 4 arrives here as 1
			// and gives ax of -1.
			float fx = -sx * ms_2_s2;
			float fy = -sy * ms_2_s2;
			float m = 1.0f/ms_2_s2;
			float ax = fx*m;
			float ay = fy*m;
			float dTdT = dT*dT;

			// Verlet step: the last displacement, scaled by friction and the step ratio, plus
			// acceleration times dT squared. Friction 0.1 keeps only a tenth of the previous
			// motion, so the character stops soon after tilting ends.
			float x = Location.X + friction * dTC * (Location.X - prev_location.X) + accel.X * dTdT;
			float y = Location.Y + friction * dTC * (Location.Y - prev_location.Y) + accel.Y * dTdT;
			prev_location.Set(Location);
			Location.Set(x, y);
			// Acceleration is saved after the move, so each reading takes effect on the next step.
			accel.Set(ax, ay);
		}

		/// <summary>
		/// Resolves the collision with bounds
		/// </summary>
		public void ResolveCollisionWithBounds()
		{
			float xmax = system.sim_view.Bounds.X;
			float ymax = system.sim_view.Bounds.Y;
			float x = Location.X;
			float y = Location.Y;
			if (x > xmax) {
				Location.X = xmax;
			} else if (x < -xmax) {
				Location.X = -xmax;
			}
			if (y > ymax) {
				Location.Y = ymax;
			} else if (y < -ymax) {
				Location.Y = -ymax;
			}
		}
	}

	/// <summary>
	/// Projective.
	/// </summary>
	class Projective
	{      
		//go through arrays
		int index = 0;
		int index1 = 0;

		//coordinates
		int x, y;

		Random rand;

		//get width and height
		float DisplayHeight;
		float DisplayWidth;

		//Were u hit or not
		public Boolean GotHit;

		public Projective (float DH, float DW)
		{
			DisplayHeight = DH;
			DisplayWidth = DW;
			rand = new System.Random();
			// The first x may be anywhere across the width; respawns keep it at least an eighth of
			// the width from the right edge.
			x = rand.Next(0, (int)DisplayWidth);
		}

		public void DrawProjectiles (Canvas canvas, float xx, float yy, Bitmap[] mExplosions, Bitmap[] mAsteroids, LivesAndScore ScoreStuff, int Velocity)
		{
			//For the random spawning
			rand = new System.Random();

			//Increase the y coordinate for the new velocity
			y = y + Velocity;
			// The hit box is uneven around the character: from H/12 above to H/10 below, W/7 left
			// to W/8 right. On 1280x720 that is 60 up, 72 down, about 183 left and 160 right.
			Console.WriteLine (x + "    " + y);

			//checks to see if hits character
			if (y >= yy - (DisplayHeight / 12f) && y <= yy + (DisplayHeight / 10f) && x >= xx - (DisplayWidth / 7f) && x <= xx + (DisplayWidth / 8f)) 
			{
				//Draw the explosion
				ScoreStuff.lives -= 1;
				while(index < 8)
				{
					canvas.DrawBitmap(mExplosions[index], x, y, null);
					index++;
				}
				// Sending the asteroid back to the top moves it out of the hit box, so one hit
				// costs one life. LoadStuff reads and clears GotHit.
				GotHit = true;
				x = rand.Next (0, (int)DisplayWidth - (int)DisplayWidth / 8);
				y = 0;
				index = 0;
			}

			index1++;
			if (index1 == 12) 
			{
				index1 = 0;
			}
			// Past the bottom edge it respawns at the top; at 10 px per frame a 720 px screen
			// takes 72 frames.
			if (y >= DisplayHeight) 
			{
				x = rand.Next (0, (int)DisplayWidth - (int)DisplayWidth / 8);
				y = 0;
			}
			canvas.DrawBitmap (mAsteroids[index1], x, y, null);
		}
	}

	/// <summary>
	/// The lives and score of the player
	/// </summary>
	class LivesAndScore
	{
		public LivesAndScore() 
		{
			score = 0;
			// Play starts with five lives; score is raised by one per frame in DrawBackground.
			lives = 5;
		}

		public double score {
			get;
			set;
		}

		public int lives {
			get;
			set;
		}

	}
}
