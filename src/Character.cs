/*
 * Builds one word per letter of the code word, hands those words out one at a time and checks
 * typed characters against them. Start fills adjustedWords and the notHandedOut queue, so it must
 * run before AddWord, which moves the next queued word into handedOut. ReceiveInputCharacter then
 * picks a handed-out word by its first letter, grows typedWord along it and raises wordIsCompleted
 * when the word is done. A character that fits no word is counted as a bad key and raises
 * onBadKey, and OnFry at the limit.
 */
using System.Collections.Generic;
using UnityEngine;

public class Character : MonoBehaviour
{
    public delegate void completeAction(string word);
    public static event completeAction wordIsCompleted;

    public string codeWord;
    public List<string> words;
    public int maxBadKeys = 3;

    // One word per letter of the code word; a completed word leaves it.
    public List<string> adjustedWords;
    public string activeWord = string.Empty;
    public string typedWord = string.Empty;

    private Queue<string> notHandedOut;
    private List<string> handedOut = new List<string>();
    private int badKeys;

    void Start()
    {
        List<string> spareWords = GetComponent<FailSafe>().words;
        adjustedWords = new List<string>();
        foreach (char letter in codeWord)
        {
            // The first word in words that starts with the letter wins, then the FailSafe spares.
            // With the code word "bite" and the words blood, itch and elbow, t matches no word, so
            // the spare list supplies it; a repeated letter picks the same word again.
            string word = words.Find(w => w[0] == letter) ?? spareWords.Find(w => w[0] == letter);
            // A letter that no word starts with is left out.
            if (word != null)
            {
                adjustedWords.Add(word);
            }
        }
        notHandedOut = new Queue<string>(adjustedWords);
        // A word lost untyped means the human noticed the mosquito.
        ToDelete.OnWordDestroy += Slap;
    }

    /// <summary>
    /// Raised by name through EventBus, so it reaches whatever subscribed to EventManager.OnSlap.
    /// </summary>
    void Slap() => EventBus.TriggerEvent(nameof(EventManager.OnSlap));

    void OnDestroy()
    {
        // The event is static, so without this a destroyed Character would still slap on later
        // word losses.
        ToDelete.OnWordDestroy -= Slap;
    }

    public string AddWord()
    {
        if (notHandedOut.Count == 0)
        {
            return string.Empty;
        }
        handedOut.Add(notHandedOut.Dequeue());
        return handedOut[handedOut.Count - 1];
    }

    public string ReceiveInputCharacter(char c)
    {
        if (activeWord.Equals(string.Empty))
        {
            // Takes the first handed-out word that begins with c; with none, activeWord stays
            // empty and the key counts as bad below.
            activeWord = handedOut.Find(w => w[0] == c) ?? string.Empty;
        }
        if (activeWord.Length > 0 && activeWord.StartsWith(typedWord + c))
        {
            typedWord += c;
            if (!typedWord.Equals(activeWord))
            {
                return "Typed " + typedWord;
            }
            // Remove drops only the first occurrence, so a word picked twice for repeated letters
            // stays once.
            handedOut.Remove(activeWord);
            adjustedWords.Remove(activeWord);
            string word = activeWord;
            activeWord = typedWord = string.Empty;
            wordIsCompleted?.Invoke(word);
            return "Completed " + word;
        }
        badKeys++;
        EventBus.TriggerEvent(nameof(EventManager.onBadKey));
        // Uses == and badKeys is never reset, so OnFry fires once, on exactly the third bad key by
        // default, and not for later ones.
        if (badKeys == maxBadKeys)
        {
            EventBus.TriggerEvent(nameof(EventManager.OnFry));
        }
        return "Bad key " + c;
    }
}
