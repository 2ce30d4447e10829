using UnityEngine;

public class gWeapon : MonoBehaviour
{
    public int atk = 1;
    public float fireRate = 0.2f;
    public float timeRecharge = 1;
    public int munition = 10;
    public int munition_max = 10;

    float next_shoot;

    public void oneshoot()
    {
        // One shot per fireRate seconds while the magazine holds any; the last one starts the reload.
        if (Time.time < next_shoot || munition <= 0)
        {
            return;
        }

        next_shoot = Time.time + fireRate;
        munition--;
        if (munition == 0)
        {
            Invoke("recharge", timeRecharge);
        }
    }

    public void recharge()
    {
        munition = munition_max;
    }

    public void letsgo()
    {
        Destroy(gameObject);
    }
}
