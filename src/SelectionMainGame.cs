/*
 * Drives a selection screen where R steps a container left or right between fixed positions and
 * Btn starts an exit sequence for the chosen station. Btn records the choice in SceneSave, tweens
 * that door and the camera, then runs Cam, which zooms in and afterwards reads SceneSave to pick
 * the scene number handed to LoadingSceneChoc before loading LoadingSceneC.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionMainGame : MonoBehaviour {
    public GameObject moveparent;
    int Save;
    int SceneSave;
    float TempXPos;

    void Start() {
        ElneRex.HideAddBanner();
        GameObject.Find("BGS").GetComponent<AudioSource>().volume = 0.3f;
    }

    /// <summary>
    /// Direction 1 shifts moveparent 10 units left while x is above -20, and direction 2 shifts it
    /// 10 units right while x is below 0. Starting at 0, two left steps reach -20 and a third is
    /// ignored. Any other direction value does nothing.
    /// </summary>
    void R(int direction) {
        if (direction == 1) {
            if (moveparent.transform.position.x > -20f) {
                TempXPos = moveparent.transform.position.x;
                TempXPos -= 10;
                moveparent.transform.position = new Vector2(TempXPos, moveparent.transform.position.y);
            }
        }
        else if (direction == 2) {
            if (moveparent.transform.position.x < 0f) {
                TempXPos = moveparent.transform.position.x;
                TempXPos += 10f;
                moveparent.transform.position = new Vector2(TempXPos, moveparent.transform.position.y);
            }
        }
    }

    void Btn(int select) {
        // Stored here because Cam reads it only after its zoom loop finishes.
        SceneSave = select;
        GameObject.Find("Door" + select).transform.DORotate(new Vector2(0f, 80f), 4f);
        GameObject.Find("tk2dCamera").transform.DOMoveY(-0.3f, 4f, false);
        StartCoroutine(Cam());
    }

    IEnumerator Cam() {
        int i = 0;
        // Sixty steps of 0.05, one every 0.05 s, add 3.0 to ZoomFactor over about 3 seconds.
        while (i < 60) {
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor += 0.05f;
            i++;
        }

        // Each station branch disables its TorrezoIce, waits 2 s, then passes scene number 1, 11
        // or 20 to LoadingSceneC.
        if (SceneSave == 1) {
            GameObject.Find("Choco").GetComponent<TorrezoIce>().enabled = false;
            GameObject.Find("Part1").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            LoadingSceneChoc.SceneNumber = 1;
            SceneManager.LoadScene("LoadingSceneC");
        }

        if (SceneSave == 2) {
            GameObject.Find("IceCream").GetComponent<TorrezoIce>().enabled = false;
            GameObject.Find("12").transform.DOScale(new Vector2(0.72f, 0.72f), 1f).SetEase(Ease.InOutBack);
            Debug.Log("IceCream");
            yield return new WaitForSeconds(2f);
            LoadingSceneChoc.SceneNumber = 11;
            SceneManager.LoadScene("LoadingSceneC");
        }

        if (SceneSave == 3) {
            GameObject.Find("PopCorn").GetComponent<TorrezoIce>().enabled = false;
            Debug.Log("PopCorn");
            GameObject.Find("Part2").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            LoadingSceneChoc.SceneNumber = 20;
            SceneManager.LoadScene("LoadingSceneC");
        }
    }

    void Update() {
        // GetKey is true on every frame the key is held, and each such frame requests the scene
        // one build index below the current one.
        if (Input.GetKey(KeyCode.Escape)) {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
}
