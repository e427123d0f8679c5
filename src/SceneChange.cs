/*
 * Switches scenes behind a two-panel transition. Escape and the menu handlers start
 * sceneTransitionOutro, which plays a sound and slides both panels to x ±4 over half a second. It
 * then waits that half second and loads the scene by build index. sceneTransitionIntro plays the
 * reverse sound and slides the panels out to ±12, but loads nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;
using DG.Tweening;

public class SceneChange : MonoBehaviour
{
    [SerializeField]
    private GameObject _leftTrans;

    [SerializeField]
    private GameObject _rightTrans;
    public int sceneNumber;

    [SerializeField]
    private AnimationCurve _curve;
    IEnumerable transition;

    [SerializeField]
    private AudioSource transSound;
    [SerializeField]
    private AudioSource reverseSound;


    void Update()
    {
        // GetKeyDown fires once a press, so holding Escape starts one transition.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape goes back to build index 0.
            StartCoroutine(sceneTransitionOutro(0));

        }
    }
    public void PLAY()
    {
        
        StartCoroutine(sceneTransitionOutro(1));
    }
    public void HOWTOPLAY()
    {
        
    }

    public void BACKTOTITLE()
    {
        StartCoroutine(sceneTransitionOutro(0));

    }
    public void SELECTLEVEL()
    {
        // The level comes from the first run of digits in the clicked button's name; for example,
        // a button named Level3 loads build index 3.
        int i = int.Parse(Regex.Match(EventSystem.current.currentSelectedGameObject.name, @"\d+").Value);        
        StartCoroutine(sceneTransitionOutro(i));


    }

    public void QUIT()
    {
        Application.Quit();
    }
    public void selectScene(int newScene)
    {
        StartCoroutine(sceneTransitionOutro(newScene));
    }
    float EvaluateCurve(AnimationCurve curve, float position)
    {
        return curve.Evaluate(position);
    }


    /// <summary>
    /// _sceneNumber is a build index, not a scene name.
    /// </summary>
    public IEnumerator sceneTransitionOutro(int _sceneNumber)
    {
        Debug.Log("FUCK ME");
        // The sound and both tweens start together; the load waits for the tweens' half second.
        transSound.Play();
        _leftTrans.transform.DOMove(new Vector3(-4, 0), 0.5f);
        _rightTrans.transform.DOMove(new Vector3(4, 0), 0.5f);
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene(_sceneNumber);
    }
    public IEnumerator sceneTransitionIntro()
    {
        Debug.Log("FUCK ME");
        reverseSound.Play();
        _leftTrans.transform.DOMove(new Vector3(-12, 0), 0.5f);
        _rightTrans.transform.DOMove(new Vector3(12, 0), 0.5f);
        yield return new WaitForSeconds(.5f);
    }

}
