// Scene building shared by the tests: objects made in code as a scene would hold them, played on the
// stand-in engine with a fixed frame length.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected const float Dt = 1 / 32f;

    protected SceneTest() => Engine.NewScene();

    protected static void Play(float seconds) => Engine.Play(seconds, Dt);

    protected static void PlayTo(float time) => Play(time - Time.time);

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0) => ExampleScene.Make(name, new Vector3(x, y, z));

    protected static Collider Trigger(GameObject zone)
    {
        var trigger = zone.AddComponent<Collider>();
        trigger.isTrigger = true;
        return trigger;
    }

    // As the editor would have them, each unset object field of the script gets an object of its own, named after the field.
    protected static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (var field in script.GetType().GetFields())
        {
            if (field.GetValue(script) == null)
            {
                var made = new GameObject(field.Name);
                field.SetValue(script, field.FieldType == typeof(GameObject) ? made : field.FieldType == typeof(Transform) ? made.transform : made.AddComponent(field.FieldType));
            }
        }
        return script;
    }

    protected static dynamic Fill(GameObject host, Type script) => Fill((MonoBehaviour)host.AddComponent(script));

    protected static void Click(Action handler)
    {
        var button = new GameObject("Button").AddComponent<Button>();
        button.onClick.AddListener(handler);
        button.onClick.Invoke();
    }

    // Holds the left mouse button for the given frames.
    protected static void MouseClick(int frames = 1)
    {
        Input.SetMouseButton(0, true);
        Play(frames * Dt);
        Input.SetMouseButton(0, false);
    }

    // The times at which the light went on or off while the given seconds played.
    protected static List<float> Toggles(Light light, float seconds)
    {
        var times = new List<float>();
        bool was = light.enabled;
        for (int frames = (int)(seconds / Dt); frames > 0; frames--)
        {
            Engine.Frame(Dt);
            if (light.enabled != was)
            {
                was = light.enabled;
                times.Add(Time.time);
            }
        }
        return times;
    }
}
