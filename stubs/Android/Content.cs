// Stand-in for the Android host (Mono.Android): Android.Content, its PM and Res, with only the
// members the game calls. Resources are read from Resources/<drawable|layout|raw>/ beside the
// app's assembly, where the build copies them as an APK packs them.
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content.Res;

namespace Android.Content
{
    public class Context
    {
        public const string SensorService = "sensor";
        public const string WindowService = "window";

        Resources resources;

        public Resources Resources {
            get { return resources ??= new Resources (GetType ().Assembly); }
        }

        public Java.Lang.Object GetSystemService (string name)
        {
            switch (name) {
            case SensorService:
                return Device.SensorManager;
            case WindowService:
                return Device.WindowManager;
            default:
                return null;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Landscape = 0
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        // the app's generated Resource class, whose nested classes (Drawable, Layout, Raw, Id)
        // name each id
        readonly System.Type resource;
        readonly string folder;

        internal Resources (Assembly app)
        {
            resource = app.GetTypes ().First (type => type.Name == "Resource" && !type.IsNested);
            folder = Path.Combine (Path.GetDirectoryName (app.Location), "Resources");
        }

        public int GetIdentifier (string name, string defType, string defPackage)
        {
            var kind = resource.GetNestedTypes ().FirstOrDefault (type => type.Name.ToLowerInvariant () == defType);
            var field = kind?.GetField (name);
            return field == null ? 0 : (int)field.GetRawConstantValue ();
        }

        internal FieldInfo Entry (int id)
        {
            return resource.GetNestedTypes ().SelectMany (type => type.GetFields ())
                .First (field => field.IsLiteral && field.GetRawConstantValue () is int value && value == id);
        }

        /// <summary>
        /// The file of the resource, or null when the app ships none.
        /// </summary>
        internal string Find (int id)
        {
            var entry = Entry (id);
            var kind = Path.Combine (folder, entry.DeclaringType.Name.ToLowerInvariant ());
            return Directory.Exists (kind) ? Directory.GetFiles (kind, entry.Name + ".*").FirstOrDefault () : null;
        }
    }
}
