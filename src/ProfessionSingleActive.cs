/*
 * One selectable option. A click whitens its background and reports the option to the root, which
 * greys any other selected option. DisActiva restores the grey captured in Start, and
 * ShowProfession sets the text and shows the option.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ProfessionSingleActive : MonoBehaviour, IPointerClickHandler {
    public ProfessionRootActive professionRootActive;
    public Image background;
    public Text text;

    public int index;

    Color gray_color;
    private void Start() {
        // Whatever colour the background has at Start is treated as the unselected grey.
        gray_color = background.color;
    }
    public void DisActiva() {
        background.color = gray_color;
    }
    public string GetText(){
        return text.text;
    }
    public void OnPointerClick(PointerEventData eventData) {
        background.color = Color.white;
        professionRootActive.SingleOnClick(this);
    }
    public void ShowProfession(string sss) {
        text.text = sss;
        gameObject.SetActive(true);
    }
    public void DisShow() {
        gameObject.SetActive(false);
    }
}
