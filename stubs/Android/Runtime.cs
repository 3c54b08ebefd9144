// Stand-in for the Android host (Mono.Android): the Java bridge the game calls. Nothing crosses
// to Java here, so a cast is a plain C# cast.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // the ids in Resource.Designer.cs are final here; there is nothing to update
        public static void UpdateIdValues ()
        {
        }
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult> (this Java.Lang.Object instance) where TResult : class
        {
            return (TResult)(object)instance;
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.Util
{
}
