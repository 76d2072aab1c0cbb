/*
 * Destroys its UI word object when Character reports a completed word equal to its text, or when
 * KillMe is called, which also raises OnWordDestroy. Each path unsubscribes from wordIsCompleted
 * so a destroyed object is not called again.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ToDelete : MonoBehaviour
{
    public delegate void destroyAction();
	public static event destroyAction OnWordDestroy; 

    void Awake()
    {
        Character.wordIsCompleted += ShouldIDie; 
    }

    public void ShouldIDie(string word)
    {
        if (word.Equals(GetComponent<Text>().text))
        {
            Character.wordIsCompleted -= ShouldIDie;
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        Character.wordIsCompleted -= ShouldIDie;
    }

    public void KillMe()
    {
        Character.wordIsCompleted -= ShouldIDie;
        if(OnWordDestroy != null)
        {
            OnWordDestroy.Invoke(); 
        }

        Destroy(gameObject); 

    }
}
