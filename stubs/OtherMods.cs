// Stand-ins for the other mods of the game whose methods the plug-in patches; they are not on
// any registry. Just enough to take each path of Plugin.Awake: the other targets stay absent.
using System;

namespace CR.MonoBehaviors
{
    public class DriveMono
    {
        private object body = null;

        public void Update()
        {
            body.ToString();
        }
    }

    public class FaeEmbersMono
    {
        public class FaeSpawner
        {
            private object embers = null;

            public void Start()
            {
                embers.ToString();
            }
        }
    }
}

namespace PCE.MonoBehaviours
{
    // Has no RPCA_Shoot, so that target is skipped as a missing method.
    public class SpawnBulletsEffect
    {
        public void SetGun(object gun)
        {
            if (gun == null) throw new ArgumentNullException(nameof(gun));
        }
    }
}
