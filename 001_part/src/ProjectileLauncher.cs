[System.Serializable]
public class ProjectileLauncher : UnityEngine.MonoBehaviour
{
    public UnityEngine.Rigidbody projectile;
    public float initialSpeed = 20f;
    public float reloadTime = 0.5f;
    public int ammoCount = 50;
    /// <summary>
    /// Starting at -10 lets the first shot fire at once, since Time.time begins near 0 and 0 &gt;
    /// 0.5 + (-10).
    /// </summary>
    private float lastShot = -10f;
    public UnityEngine.Transform leftPod;
    private UnityEngine.Rigidbody instantiatedProjectile;

    // Update is called once per frame
    public virtual void Update()
    {
        this.Fire();
        // The parent is re-aimed at the Player-tagged object every frame, after this frame's shot.
        this.transform.parent.LookAt(UnityEngine.GameObject.FindWithTag("Player").transform);
    }

    public virtual void Fire()
    {
        // At most one shot per reloadTime while ammo remains; a shot at 3.0 seconds allows the
        // next only after 3.5.
        if ((UnityEngine.Time.time > (this.reloadTime + this.lastShot)) && (this.ammoCount > 0))
        {
            this.instantiatedProjectile = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate(this.projectile, this.leftPod.position, this.transform.rotation);
            // Converts the pod's local forward axis, scaled by initialSpeed, into world-space
            // velocity.
            this.instantiatedProjectile.velocity = this.leftPod.TransformDirection(new UnityEngine.Vector3(0, 0, this.initialSpeed));
            this.lastShot = UnityEngine.Time.time;
            this.ammoCount--;
        }

    }

    public virtual void Main()
    {
    }

    public ProjectileLauncher()
    {
        this.initialSpeed = 20f;
        this.reloadTime = 0.5f;
        this.ammoCount = 50;
        this.lastShot = -10f;
    }

}
