/*
 * Places status icons into a fixed row of slots. Each add parents an icon to transforms[index] and
 * moves index on, so icons fill the slots in the order they are added. Both overloads record the
 * icon in gameObjects so that Clear can destroy them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EventStatusRootActive : MonoBehaviour
{

    int index = 0;

    public GameObject statuObj;

    public Transform[] transforms;

    List<GameObject> gameObjects;

    public void AddStatus(Sprite sprite)
    {
        if(null==gameObjects)
        {
            gameObjects = new List<GameObject>();
        }

        // The sprite overload spawns a copy of statuObj and places it without any animation.
        Image image = Instantiate(statuObj).GetComponent<Image>();
        gameObjects.Add(image.gameObject);
        image.sprite = sprite;

        
        image.transform.SetParent(transforms[index]);
        index++;
    }

    public void AddStatus(GameObject icon)
    {
        if (null == gameObjects)
        {
            gameObjects = new List<GameObject>();
        }
        gameObjects.Add(icon);

        // SetParent keeps the icon's world position, so AddStatusCor can ease its local position
        // to zero and fly it from where it was into the slot.
        icon.transform.SetParent(transforms[index]);
        StartCoroutine(AddStatusCor(icon.transform));
        index++;
    }

    /// <summary>
    /// Shows the icon at 3x for 2s, then shrinks it and moves it into its slot and snaps it there.
    /// </summary>
    IEnumerator AddStatusCor(Transform statu_trs)
    {
        statu_trs.transform.localScale = new Vector3(3, 3, 3);
        yield return new WaitForSeconds(2);

        Vector3 tar = new Vector3(1, 1, 1);

        // At 30% per step the scale goes 2.4, 1.98, 1.686, 1.48, 1.336, 1.235, 1.165, 1.115,
        // 1.081, which is nine steps before the snap.
        while (statu_trs.localScale.x > 1.1f)
        {
            statu_trs.localScale = Vector3.Lerp(statu_trs.localScale, tar, 0.3f);
            statu_trs.localPosition = Vector3.Lerp(statu_trs.localPosition, Vector3.zero, 0.3f);
           

            yield return new WaitForSeconds(0.02f);
        }
        statu_trs.localScale = tar;
        statu_trs.localPosition = Vector3.zero;
    }

    public void Clear()
    {
        if (null == gameObjects)
        {
            return;
        }
        foreach(var g in gameObjects)
        {
            Destroy(g);
        }
        // The list is emptied, so a second Clear does nothing.
        gameObjects.Clear();
    }

}
