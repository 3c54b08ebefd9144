// Stand-in for the Android host (Mono.Android): Android.Hardware's sensors, with only the members
// the game calls and those the host side (Device) needs to deliver readings.
using System.Collections.Generic;
using System.Linq;

namespace Android.Hardware
{
    public enum SensorType
    {
        Accelerometer = 1,
        MagneticField = 2
    }

    public enum SensorDelay
    {
        Game = 1
    }

    public enum SensorStatus
    {
    }

    public class Sensor
    {
        public Sensor (SensorType type)
        {
            Type = type;
        }

        public SensorType Type { get; }
    }

    /// <summary>
    /// One reading: x, y, z in m/s² for the accelerometer, the timestamp in nanoseconds.
    /// </summary>
    public class SensorEvent
    {
        public SensorEvent (Sensor sensor, long timestamp, params float[] values)
        {
            Sensor = sensor;
            Timestamp = timestamp;
            Values = values;
        }

        public Sensor Sensor { get; }
        public IList<float> Values { get; }
        public long Timestamp { get; }
    }

    public interface ISensorEventListener
    {
        void OnAccuracyChanged (Sensor sensor, SensorStatus accuracy);
        void OnSensorChanged (SensorEvent e);
    }

    public class SensorManager : Java.Lang.Object
    {
        readonly List<(ISensorEventListener Listener, Sensor Sensor)> listeners = new List<(ISensorEventListener, Sensor)> ();

        public Sensor GetDefaultSensor (SensorType type)
        {
            return type == SensorType.Accelerometer ? Device.Accelerometer : null;
        }

        public bool RegisterListener (ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            if (!listeners.Contains ((listener, sensor)))
                listeners.Add ((listener, sensor));
            return true;
        }

        public void UnregisterListener (ISensorEventListener listener)
        {
            listeners.RemoveAll (registered => registered.Listener == listener);
        }

        /// <summary>
        /// Hands the reading to every listener registered for its sensor.
        /// </summary>
        internal void Report (SensorEvent e)
        {
            foreach (var registered in listeners.Where (registered => registered.Sensor == e.Sensor).ToList ())
                registered.Listener.OnSensorChanged (e);
        }
    }
}
