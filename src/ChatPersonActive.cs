/*
 * One row in the chat contact list. Fresh(personData) binds a person, shows their portrait and a
 * name, identity and relation line, and turns the sign on when curChat is not 0. Fresh() repeats
 * only the sign check for the bound person. OnClick hands the bound person to
 * chatPersonRootActive.StartChat.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatPersonActive : MonoBehaviour
{
    public PersonShowActive personShowActive;
    public Text personDataText;
    public Image sign;
    public ChatPersonRootActive chatPersonRootActive;

    private PersonData personData;

    public void Fresh(PersonData personData)
    {
        this.personData = personData;
        personShowActive.Show(personData);
        personDataText.text = personData.name + " " + personData.identity + " " + personData.relation;

        if (personData.curChat != 0)
        {
            sign.gameObject.SetActive(true);
        }else
        {
            sign.gameObject.SetActive(false);
        }

    }

    public void Fresh()
    {
        if(personData == null)
        {
            return;
        }
        if (personData.curChat != 0)
        {
            sign.gameObject.SetActive(true);
        }
        else
        {
            sign.gameObject.SetActive(false);
        }
    }
    public void OnClick()
    {
        chatPersonRootActive.StartChat(personData);
    }
}
