/*
 * Drives the typing screen. Each frame it copies the active character's current word, typed text
 * and adjusted word list into UI texts. On a timer it asks the character for a new word and spawns
 * a text object for it under the Canvas. The fry and slap events from EventManager both load scene
 * index 3, and the handlers are removed in OnDestroy so a destroyed controller is not called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public Text activeWord;
    public Text wordQueue;
    public Text codeWord;
    public Text typedWord;
    public GameObject textObject;
    public Transform instPos; 

    public Character activeCharacter;

    [SerializeField]
    private List<string> visibleWords;

    [SerializeField]
    private float nextWordInterval = 5f;

    private float nextWordTime;

    void Start()
    {
        codeWord.text = activeCharacter.codeWord;
        nextWordTime = Time.time + nextWordInterval;
        EventManager.OnFry += FryPlayer;
        EventManager.OnSlap += SwatPlayer;
    }

    void OnDestroy()
    {
        EventManager.OnFry -= FryPlayer;
        EventManager.OnSlap -= SwatPlayer;
    }

    void FryPlayer()
    {
        SceneManager.LoadScene(3);
    }

    void SwatPlayer()
    {
        SceneManager.LoadScene(3);

    }

    // Update is called once per frame
    void Update()
    {
        activeWord.text = "Word typing: " + activeCharacter.activeWord;
        typedWord.text = activeCharacter.typedWord;

        if (Time.time >= nextWordTime)
        {
            EmitWord();
        }

        
        // Replaces the single code word set in Start with all adjusted words, one per line.
        codeWord.text = string.Join("\n", activeCharacter.adjustedWords);

    }

    public void EmitWord()
    {
        string addedWord = activeCharacter.AddWord();
        if (!addedWord.Equals(string.Empty))
        {
            GameObject wordObject = Instantiate(textObject, instPos.position, Quaternion.identity);
            wordObject.transform.SetParent(GameObject.Find("Canvas").transform);
            visibleWords.Add(addedWord);
            wordObject.GetComponent<Text>().text = addedWord;
            nextWordTime = Time.time + nextWordInterval;
        }
        else
        {
            // An empty word from AddWord stops emitting for good, because Time.time never reaches
            // float.MaxValue.
            nextWordTime = float.MaxValue;
        }
    }
}
