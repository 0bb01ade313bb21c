/*
 * Shows achievement ids one at a time. _Tonextsucces puts the name and description of the id at
 * index cursucc into two child labels, plays "toscene" and starts a 2.5-second wait that calls it
 * again while entries remain. Only _ADVANCE moves cursucc forward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class Cleaner : MonoBehaviour
{
    public int cursucc;
    public List<int> Succestoshow;
    Coroutine wait;

    public void _Tonextsucces()
    {


        if (cursucc < Succestoshow.Count)
        {
            Debug.LogWarning(Succes.SuccesName[Succestoshow[cursucc]]);
            GetComponent<Animator>().Play("toscene");
            // Child 0 must be the name Text and child 1 the description Text, so the order of the
            // children decides which label gets which string.
            transform.GetChild(0).GetComponent<Text>().text = Succes.SuccesName[Succestoshow[cursucc]];
            transform.GetChild(1).GetComponent<Text>().text = Succes.DescriptionUnlocked[Succestoshow[cursucc]];
            wait = StartCoroutine(Waitforend());
        }
        else
        {
            Debug.LogWarning(cursucc + " " + Succestoshow.Count);
            Succestoshow.Clear();
            StopCoroutine(wait);


        }
    }
    System.Collections.IEnumerator Waitforend()
    {
        Camera.main.GetComponent<audio>().Playsound("C1");
        yield return new WaitForSeconds(2.5f);
        // The coroutine never increments cursucc, so unless _ADVANCE runs during the wait, the
        // same entry is shown again.
        if (cursucc < Succestoshow.Count)
        {
            _Tonextsucces();
        }
        else
        {
            StopCoroutine(Waitforend());
        }
    }
    public void _ADVANCE()
    {
        cursucc=cursucc+1;

        // After the last entry, for example the third of three, the index goes back to 0 and the
        // queue is emptied for the next batch.
        if (cursucc == Succestoshow.Count)
                    {
            cursucc = 0;
            Succestoshow.Clear();
        }
    }
}
