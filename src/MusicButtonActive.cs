/*
 * Toggles background music, using the current sprite as the state. image_k switches to image_g and
 * calls ChangeBack(false); any other sprite switches to image_k and calls ChangeBack(true).
 */
using UnityEngine;
using UnityEngine.UI;

//音效背景音乐控制
public class MusicButtonActive : MonoBehaviour {
    Image image;
    public Sprite image_k;
    public Sprite image_g;

    private void Start() {
        image = GetComponent<Image>();
    }
    public void OnClick(){
        if (image.sprite == image_k) {
            image.sprite = image_g;
            MonoSingleton<AudioManager>.Instance.ChangeBack(false);
        } else {
            image.sprite = image_k;
            MonoSingleton<AudioManager>.Instance.ChangeBack(true);
        }
    }
}
