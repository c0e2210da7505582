// Stand-in for the Unity engine, not the engine itself: the host's side of it. A scene is built in
// code, then played one frame at a time: Start, Update, due coroutines, then trigger messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public IEnumerator body;
            public MonoBehaviour owner;
            public string name;
            public int yieldedInFrame;
            public double resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider, Collider)>();

        // Forgets every object, coroutine, input, time and the loaded scene's index.
        public static void NewScene()
        {
            GameObject.all.Clear();
            routines.Clear();
            touching.Clear();
            Input.Reset();
            Time.now = 0;
            Time.frameCount = 0;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.isPlaying = true;
            SceneManager.active = 0;
        }

        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            var behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && b.isActiveAndEnabled))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started && b.isActiveAndEnabled))
            {
                behaviour.Send("Update");
            }
            foreach (var routine in routines.ToList())
            {
                if (Time.frameCount > routine.yieldedInFrame && Time.now >= routine.resumeAt && routines.Remove(routine))
                {
                    Resume(routine);
                }
            }
            SendTriggerMessages();
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
        }

        public static void Play(float seconds, float frameLength)
        {
            for (int frames = (int)System.Math.Round(seconds / frameLength); frames > 0; frames--)
            {
                Frame(frameLength);
            }
        }

        // Runs a coroutine up to its next yield: null resumes it next frame, WaitForSeconds once that time has passed.
        internal static void Run(IEnumerator body, MonoBehaviour owner = null, string name = null) => Resume(new Routine { body = body, owner = owner, name = name });

        static void Resume(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                var wait = routine.body.Current as WaitForSeconds;
                routine.yieldedInFrame = Time.frameCount;
                routine.resumeAt = Time.now + (wait?.seconds ?? 0);
                routines.Add(routine);
            }
        }

        // Ends the coroutines that the behaviour started by this method name.
        internal static void Stop(MonoBehaviour owner, string name) => routines.RemoveAll(routine => routine.owner == owner && routine.name == name);

        // A CharacterController starting or stopping to overlap a trigger tells the trigger's scripts.
        static void SendTriggerMessages()
        {
            var colliders = Physics.Colliders().ToList();
            var now = new HashSet<(Collider trigger, Collider other)>();
            foreach (var other in colliders.OfType<CharacterController>())
            {
                foreach (var trigger in colliders.Where(c => c.isTrigger && c != other && c.Overlaps(other)))
                {
                    now.Add((trigger, other));
                }
            }
            var entered = now.Except(touching).ToList();
            var left = touching.Except(now).ToList();
            touching = now;
            foreach (var pair in entered)
            {
                Tell(pair, "OnTriggerEnter");
            }
            foreach (var pair in left)
            {
                Tell(pair, "OnTriggerExit");
            }
        }

        static void Tell((Collider trigger, Collider other) pair, string message)
        {
            foreach (var behaviour in pair.trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send(message, pair.other);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // There are no scene files: loading a scene records its index as the active scene's.
    public static class SceneManager
    {
        internal static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            Debug.Log("LoadScene " + sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
    // A menu's clicks go through onClick, which the host invokes.
    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            System.Action listeners;

            public void AddListener(System.Action call) => listeners += call;

            public void Invoke() => listeners?.Invoke();
        }
    }
}
