// The start: does only what the Unity player would. It loads the first scene and steps frames.
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.LoadScene("MainMenu");
for (int i = 0; i < 60; i++)
    PlayerLoop.Step(1f / 30f);
PlayerLoop.Quit();
