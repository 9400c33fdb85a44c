/*
 * Confirmation shown after a post is sent; Show activates it and DisShow hides it.
 */
using UnityEngine;

public class ComputerSendCall : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void DisShow()
    {
        gameObject.SetActive(false);
    }    
}
