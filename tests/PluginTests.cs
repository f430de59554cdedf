/*
 * Captures console output, runs Plugin's private Awake by reflection as the loader would, then
 * checks the log lines and how the stub targets behave.
 */
using System;
using System.IO;
using System.Reflection;
using CR.MonoBehaviors;
using PCE.MonoBehaviours;
using Xunit;

public class PluginTests
{
    // Harmony patches are process-wide, so Awake runs once, in this one test.
    [Fact]
    public void AwakePatchesLoadedTargetsAndSkipsTheRest()
    {
        var log = new StringWriter();
        // Must come before Awake, because ManualLogSource writes straight to Console.
        Console.SetOut(log);
        typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);

        // The stub dereferences null, so this passes only if Awake's finalizer absorbs the
        // exception.
        new DriveMono().Update();
        new FaeEmbersMono.FaeSpawner().Start();
        Assert.Throws<ArgumentNullException>(() => new SpawnBulletsEffect().SetGun(null));
        Assert.Contains("CR.MonoBehaviors.DriveMono.Update finalizer installed", log.ToString());
        Assert.Contains("CR.MonoBehaviors.FlexMono type not found, skipped", log.ToString());
        Assert.Contains("PCE.MonoBehaviours.SpawnBulletsEffect.RPCA_Shoot not found, skipped", log.ToString());
    }
}
