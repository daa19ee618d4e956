/*
 * On Awake, looks up the scene's ObjectPoolManager and publishes it as the static
 * WeaponSystem.Pool.
 */
using UnityEngine;
namespace SolvoVik
{
    public class WeaponSystemManager : MonoBehaviour
    {
        void Awake()
        {
            WeaponSystem.Pool = FindObjectOfType(typeof(ObjectPoolManager)) as ObjectPoolManager;
        }
        void Start()
        {
        }
    }
}
