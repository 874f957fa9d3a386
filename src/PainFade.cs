using UnityEngine;
using System.Collections;

/// <summary>
/// FadeIn sets up painFadeObj, and DoFade animates its GUITexture and destroys it when done.
/// </summary>
public class PainFade : MonoBehaviour {

    //the object serves as a holder for the gui texture to be created
    [HideInInspector]
    public GameObject painFadeObj;
    //these guiTexture variables will store the textures for fading in / out
    public Texture2D fadeTexture; //only fades a black texture, but can be used with anything.

    //call this function to add the fade texture and start fading
    public void FadeIn(Color color, float fadeLength) {

        painFadeObj.layer = 14;

        painFadeObj.AddComponent<GUITexture>(); //creates a GUITexture container to put on the GUI
        painFadeObj.transform.position = new Vector3(.5f, .5f, 1000f); //center screen; behind everything

        painFadeObj.guiTexture.texture = fadeTexture;

        StartCoroutine(DoFade(fadeLength, true));
    }

    IEnumerator DoFade(float fadeLength, bool destroyTexture) {

        Vector4 tempColorVec = painFadeObj.guiTexture.color;
        tempColorVec.w = 0; //start transparent
        painFadeObj.guiTexture.color = tempColorVec; //apply alpha change

        float time = 0f;

        // Alpha is InverseLerp(fadeLength, 0, time). With fadeLength 2 and time 0.5 it is 0.75, so
        // alpha falls from 1 to 0. A fadeLength of zero or less skips the loop and destroys at
        // once.
        while (time < fadeLength) {

            time += Time.deltaTime;

            //lerps the Vector4's "W" var; which is alpha; between 1 and 0.
            tempColorVec.w = Mathf.InverseLerp(fadeLength, 0f, time);

            //'time' is the interpolation coefficient, which will continue rising over time
            painFadeObj.guiTexture.color = tempColorVec; //apply alpha change

            // Waits one frame between alpha steps.
            yield return 0;
        }

        Destroy(painFadeObj);
    }
}
