/*
 * OptionLaunch plays the "Option_move" animation and stores the child Text. textOptionChange then
 * runs a typewriter effect that erases "Option" letter by letter and types "Quit Option".
 */
using UnityEngine;
using UnityEngine.UI;

public class Option_AnimationSystem : MonoBehaviour
{
    /// <summary>
    /// T is assigned only in OptionLaunch, so OptionLaunch must run before textOptionChange.
    /// </summary>
    Text T;
    public void OptionLaunch()
    {
            GetComponent<Animator>().Play("Option_move");
            T = GetComponentInChildren<Text>();
    }

    public void textOptionChange()
    {
        StartCoroutine(Textanim());
    }

    /// <summary>
    /// It takes about 1.05 s in all: eight 0.1 s steps (0.8 s) and five faster 0.05 s steps (0.25
    /// s).
    /// </summary>
    System.Collections.IEnumerator Textanim()
    {
        
        T.text = "Option"; yield return new WaitForSeconds(0.1f);
        T.text = "Optio"; yield return new WaitForSeconds(0.1f);
        T.text = "Opti"; yield return new WaitForSeconds(0.1f);
        T.text = "Opt"; yield return new WaitForSeconds(0.1f);
        T.text = "Op"; yield return new WaitForSeconds(0.1f);
        T.text = "O"; yield return new WaitForSeconds(0.1f);

        T.text = "Q"; yield return new WaitForSeconds(0.1f);
        T.text = "Qu"; yield return new WaitForSeconds(0.1f);
        T.text = "Qui"; yield return new WaitForSeconds(0.05f);
        T.text = "Quit "; yield return new WaitForSeconds(0.05f);
        T.text = "Quit Op"; yield return new WaitForSeconds(0.05f);
        T.text = "Quit Opti"; yield return new WaitForSeconds(0.05f);
        T.text = "Quit Option"; yield return new WaitForSeconds(0.05f);
    }

}
