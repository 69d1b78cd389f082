/*
 * Base class for every test. Its constructor puts back the fresh-run state before each test, and
 * its helpers wrap the host's text commands and look objects up by name or tag. Tests run one at a
 * time because they share statics: the scene's object list, the key sets and the scripts' fields.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run of the host would: the scripts' statics at their defaults, no key held, MainMenu loaded.
public abstract class Play
{
    protected Play()
    {
        // Every static field of the scripts' assembly except constants goes back to its default: 0
        // or false for value types, null for references.
        foreach (Type type in typeof(Player).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
        }
        // Held keys would otherwise carry over from the previous test.
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
        {
            Input.Release(key);
        }
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        Host.Run(new StringReader(string.Join("\n", commands)));
    }

    protected static string Printed(params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Do(commands);
        Console.SetOut(console);
        return output.ToString();
    }

    protected static GameObject Find(string name)
    {
        // This gives the first object with the name, or null, in which case Shown and TextOf
        // throw.
        return SceneManager.objects.Find(o => o.name == name);
    }

    protected static GameObject[] Active(string tag)
    {
        return SceneManager.objects.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeSelf;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static void Scene(string name)
    {
        Assert.Equal(name, SceneManager.sceneName);
    }
}
