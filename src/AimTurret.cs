/*
 * Turns this turret with the arrow keys, sets shot power with Q and E, and fires on Space. Each
 * frame Update clamps the elevation, rebuilds the shot vector from the facing and power, then may
 * call FireBullet, which spawns a bullet, pushes it by that vector and knocks this body back.
 */
using UnityEngine;

public class AimTurret : MonoBehaviour
{
    /// <summary>
    /// Static, so Q and E change the power for every turret at once; from 100 it moves in steps of
    /// 50 and stays between 0 and 10000.
    /// </summary>
    public static float bulletPower = 100;
    public static float bulletMass = 1;
    public float curElevation;
    public float recoil = 20f;
    public GameObject Bullet;
    public GameObject Turret;
    public Vector2 trajectory;
    private Rigidbody2D rb;

    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow) && curElevation < 75)
        {
            curElevation += 0.5f;
            if (curElevation > 75) curElevation = 75;
        }

        if (Input.GetKey(KeyCode.DownArrow) && curElevation > 0)
        {
            curElevation -= 0.5f;
            if (curElevation < 0) curElevation = 0;
        }

        if (transform.rotation.z != curElevation) transform.localRotation = Quaternion.Euler(0, 0, curElevation);

        // Built before the power keys are read, so a shot fired this frame uses last frame's
        // power.
        trajectory = transform.right * bulletPower;

        if (Input.GetKey(KeyCode.Q) && bulletPower < 10000) bulletPower += 50;

        if (Input.GetKey(KeyCode.E) && bulletPower > 0) bulletPower -= 50;

        if (Input.GetKeyDown(KeyCode.Space)) FireBullet();
    }

    private void FireBullet()
    {
        GameObject tmpBullet = Instantiate(Bullet, Turret.transform.position, Quaternion.Euler(0, 0, 0));

        tmpBullet.GetComponent<Rigidbody2D>().mass = bulletMass;
        tmpBullet.GetComponent<Rigidbody2D>().AddForce(trajectory);
        tmpBullet.name = "Bullet§";
        // Pushes this body against the barrel's right direction with a force of 40 at the default
        // recoil of 20.
        rb.AddForce(transform.right * -recoil * 2);
    }
}
