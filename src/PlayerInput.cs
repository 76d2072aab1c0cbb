using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerInput : MonoBehaviour
{
    public Character character;
    public Scene scene;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // inputString can hold several characters per frame, and each is forwarded in order.
        if (Input.anyKeyDown && Input.inputString.Length > 0)
        {
            Debug.Log("Received Input: " + Input.inputString);
            // Keys with no text, such as arrows, give an empty string and are skipped.
            foreach (char c in Input.inputString)
            {
                Debug.Log(character.ReceiveInputCharacter(c));
            }
        }
    }
}
