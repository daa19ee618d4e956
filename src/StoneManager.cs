/*
 * Spawns stone prefabs at random child transforms of this object every IntervalTime seconds while
 * the game is not failed. Each stone is destroyed after a random 7 to 11 seconds by default.
 */
using UnityEngine;

public class StoneManager : MonoBehaviour {
    public Transform StonePrefab;
    private Transform[] stoneCreatePos;
    private float timeTemp;
    public float IntervalTime = 5;
    public float destroyMinTime = 7;
    public float destroyMaxTime = 11;

    // Use this for initialization
    void Awake() {
        // The spawn points are the children present at Awake. Children added later are not used.
        int stonePosCount = transform.childCount;
        stoneCreatePos = new Transform[stonePosCount];

        for (int i = 0; i < stoneCreatePos.Length; i++) {
            stoneCreatePos[i] = transform.GetChild(i);
        }
    }

    // Update is called once per frame
    void Update() {
        // The timer does not advance when no GameSceneManager exists or after failure, so spawning
        // pauses and does not pile up.
        if (GameSceneManager.GetInstance() && !GameSceneManager.GetInstance().isFail) {
            UpdateCreateStone();
        }
    }

    private void UpdateCreateStone() {
        timeTemp += Time.deltaTime;
        if (timeTemp >= IntervalTime) {
            CreateStone();
            // Resetting to 0 drops any overshoot, so the intervals can run a frame long.
            timeTemp = 0;
        }
    }

    private void CreateStone() {
        Transform createPos = GetRandomPos();

        GameObject stone = Instantiate(this.StonePrefab.gameObject, createPos.position, createPos.rotation);

        float destroyTime = UnityEngine.Random.Range(destroyMinTime, destroyMaxTime);

        Destroy(stone, destroyTime);
    }

    private Transform GetRandomPos() {
        // The integer Range excludes its upper bound, so the index runs from 0 to Length - 1.
        int index = UnityEngine.Random.Range(0, stoneCreatePos.Length);

        return stoneCreatePos[index];
    }
}
