/*
 * Spawns copies of shot at shotSpawn on a fixed timer and plays the attached AudioSource each
 * time.
 */
using UnityEngine;
public class WeaponController : MonoBehaviour
{
    public GameObject shot;
    public Transform shotSpawn;
    public float fireRate;
    public float delay;
    private AudioSource audioSource;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // The first shot comes after delay seconds, then one every fireRate seconds: a delay of
        // 0.5 and fireRate of 0.25 fire at 0.5, 0.75 and 1.0.
        InvokeRepeating("Fire", delay, fireRate);
    }
    void Fire()
    {
        //实例化子弹 位置 旋转
        Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
        //播放发射音效
        audioSource.Play();
    }

}
