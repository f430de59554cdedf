/*
 * Installs a Harmony finalizer on each listed method from other loaded assemblies, so a
 * NullReferenceException thrown inside that method is swallowed while any other exception still
 * propagates. When the plugin starts, Awake walks the target table, resolves each type name and
 * then the method by name, and patches it. A missing type or method only logs a warning and moves
 * on to the next entry.
 */
using System;
using System.Reflection;
using BepInEx;
using HarmonyLib;

[BepInPlugin(HarmonyId, "CR DriveMono Quiet Fix", "0.4.0")]
public class Plugin : BaseUnityPlugin
{
    private const string HarmonyId = "local.fix.cr.drivemono";

    /// <summary>
    /// Each entry pairs a full type name with a method name; one type may appear more than once,
    /// once for each method.
    /// </summary>
    private static readonly PatchTarget[] Targets = new PatchTarget[]
    {
        new PatchTarget("CR.MonoBehaviors.DriveMono", "Update"),
        new PatchTarget("CR.MonoBehaviors.MitosisMono", "Attack"),
        new PatchTarget("CR.MonoBehaviors.MitosisBlockMono", "OnUpdate"),
        new PatchTarget("CR.MonoBehaviors.FlexMono", "Update"),
        new PatchTarget("CR.MonoBehaviors.DoveSpriteMono", "Attack"),
        new PatchTarget("CR.MonoBehaviors.FaeEmbersMono+FaeSpawner", "Start"),
        new PatchTarget("PCE.MonoBehaviours.PacPlayerEffect", "OnUpdate"),
        new PatchTarget("PCE.MonoBehaviours.SuperJumpEffect", "OnUpdate"),
        new PatchTarget("PCE.MonoBehaviours.SpawnBulletsEffect", "SetGun"),
        new PatchTarget("PCE.MonoBehaviours.SpawnBulletsEffect", "RPCA_Shoot"),
    };

    private void Awake()
    {
        var harmony = new Harmony(HarmonyId);

        foreach (PatchTarget target in Targets)
        {
            Type type = FindType(target.TypeName);
            if (type == null) { Logger.LogWarning(target.TypeName + " type not found, skipped"); continue; }

            MethodInfo method = AccessTools.Method(type, target.MethodName);
            if (method == null) { Logger.LogWarning(target.TypeName + "." + target.MethodName + " not found, skipped"); continue; }

            harmony.Patch(method,
                finalizer: new HarmonyMethod(typeof(Plugin), "Finalizer"));
            Logger.LogInfo(target.TypeName + "." + target.MethodName + " finalizer installed");
        }
    }

    private static Type FindType(string typeName)
    {
        Type type = AccessTools.TypeByName(typeName);
        if (type != null) return type;
        // For "A.B+C", plus points at the last '+', so the outer type "A.B" is looked up first and
        // then its inner type "C"; a name with no '+' or one starting with '+' yields null.
        int plus = typeName.LastIndexOf('+');
        if (plus <= 0) return null;
        Type outer = AccessTools.TypeByName(typeName.Substring(0, plus));
        if (outer == null) return null;
        return AccessTools.Inner(outer, typeName.Substring(plus + 1));
    }

    private struct PatchTarget
    {
        public readonly string TypeName;
        public readonly string MethodName;
        public PatchTarget(string typeName, string methodName) { TypeName = typeName; MethodName = methodName; }
    }

    private static Exception Finalizer(Exception __exception)
    {
        // Harmony passes in the thrown exception, or null if there was none; returning null
        // suppresses it, and returning it rethrows it.
        return __exception is NullReferenceException ? null : __exception;
    }
}
