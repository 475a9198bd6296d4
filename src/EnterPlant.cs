/*
 * Enter loads the "地球地表" scene synchronously, which replaces the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnterPlant : MonoBehaviour
{
    public void Enter(){
        SceneManager.LoadScene("地球地表");
    }
}
