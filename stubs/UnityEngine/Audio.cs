// Stand-in for the engine's Sprite, AudioClip and AudioSource (UnityEngine). Sprites are named blank
// placeholders; the audio device is not rebuilt: an AudioSource prints each start and stop.
using System;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        // The length is the size of the data chunk over the bytes per second of the format chunk.
        internal static AudioClip FromWav(string file)
        {
            using var reader = new BinaryReader(File.OpenRead(file));
            reader.BaseStream.Position = 28;
            int bytesPerSecond = reader.ReadInt32();
            reader.BaseStream.Position = 12;
            while (new string(reader.ReadChars(4)) != "data")
                reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Current);
            return new AudioClip(Path.GetFileNameWithoutExtension(file), (float)reader.ReadInt32() / bytesPerSecond);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        private bool muted;
        private float loudness = 1, speed = 1;
        private bool playing;
        private AudioClip oneShot;
        private float oneShotEnd;

        public bool mute { get => muted; set => Say("mute " + (muted = value)); }
        public float volume { get => loudness; set => Say("volume " + (loudness = value)); }
        public float pitch { get => speed; set => Say("pitch " + (speed = value)); }

        // From Play until Stop, or until a one-shot's length has passed.
        public bool isPlaying => playing || Time.time < oneShotEnd;

        public void Play()
        {
            playing = true;
            Say("plays " + clip.name + (loop ? " in a loop" : ""));
        }

        public void PlayOneShot(AudioClip shot)
        {
            oneShot = shot;
            oneShotEnd = Time.time + shot.length;
            Say("plays " + shot.name + " once");
        }

        public void Stop()
        {
            if (playing)
                Say("stops " + clip.name);
            playing = false;
        }

        void Update()
        {
            if (oneShot && Time.time >= oneShotEnd)
            {
                Say("stops " + oneShot.name);
                oneShot = null;
            }
        }

        internal override void Kill()
        {
            Stop();
            base.Kill();
        }

        private void Say(string what) => Console.WriteLine("[audio] " + gameObject.name + " " + what);
    }
}
