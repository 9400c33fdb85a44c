/*
 * One classmate slot. Show fills the name, a friendliness slider and a portrait view from a
 * PersonData and remembers that PersonData, so a click opens the person panel for the same person.
 * Close hides the slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ClassmateSingleActive : MonoBehaviour
{
    public Text name_text;
    public Slider slider_friendship;
    private Image image;
    public PersonShowActive personShowActive;
    public PersonRootActive personRootActive;
    PersonData curPsersonData;
    public void Show(PersonData personData)
    {
        // The Image component is looked up once, on the first Show.
        if (image == null)
        {
            image = GetComponent<Image>();
        }
        curPsersonData = personData;
        name_text.text = personData.name;
        slider_friendship.value = personData.friendliness;
        personShowActive.Show(personData);
    }
    IEnumerator ShowCor()
    {
        yield return new WaitForSeconds(0.02f);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Passes the PersonData from the latest Show; before any Show the value is null.
    /// </summary>
    public void OnClick()
    {
        personRootActive.Show(curPsersonData);
    }
    
    
}
