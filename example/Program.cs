// Plays the host's part: the loader creates Plugin, the engine calls its private Awake, then the
// game calls the other mods' methods.
using System;
using System.Reflection;
using CR.MonoBehaviors;
using PCE.MonoBehaviours;

typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);
Call("DriveMono.Update", () => new DriveMono().Update());
Call("FaeEmbersMono+FaeSpawner.Start", () => new FaeEmbersMono.FaeSpawner().Start());
Call("SpawnBulletsEffect.SetGun(null)", () => new SpawnBulletsEffect().SetGun(null));

static void Call(string name, Action call)
{
    try
    {
        call();
        Console.WriteLine(name + " returned");
    }
    catch (Exception e)
    {
        Console.WriteLine(name + " threw " + e.GetType().Name);
    }
}
