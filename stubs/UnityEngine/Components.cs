// Stand-in for the engine components the scripts use (SpriteRenderer, Sprite, AudioSource, ParticleSystem,
// BoxCollider, Texture2D). There is no renderer or sound card: sounds are printed, sprites keep their state.
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public bool enabled = true;
    }

    public class BoxCollider : Component { }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; engine.output.WriteLine("sound: " + name); }
        public void Stop() { quiet(); }
        public void Pause() { quiet(); }

        void quiet()
        {
            if (isPlaying) engine.output.WriteLine("sound off: " + name);
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
        public Color startColor;
        public int emitted;

        public void Emit(int count) { emitted += count; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // No renderer: the pixels stay blank
        public void ReadPixels(Rect source, int dest_x, int dest_y) { }
        public void Apply() { }
    }

    public static class Resources
    {
        // Art that exists as a file under Resources/ next to the game
        public static Object Load(string path, System.Type type)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Sprite { name = path } : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }
}
