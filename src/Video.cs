/*
 * On Awake, adds a VideoPlayer to the object named Main Camera and starts it playing at once.
 */
using UnityEngine;
using UnityEngine.Video;
using FMODUnity; 

public class Video : MonoBehaviour
{

    private void Awake()
    {
        GameObject camera = GameObject.Find("Main Camera");
        VideoPlayer videoPlayer = camera.AddComponent<VideoPlayer>();
        videoPlayer.playOnAwake = false;
        videoPlayer.Play();

    }
}
