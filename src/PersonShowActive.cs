/*
 * Builds a character figure from hair, cloth and pant sprites that SourceManager loads by name,
 * and runs a small horizontal pop-in animation. Sprite names are built from part, sex letter and
 * number, either by the three Get…Id helpers for a PersonData or inline for separate values. Only
 * the overload taking separate values turns the mask on or off; the PersonData overload leaves it
 * as it was.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PersonShowActive : MonoBehaviour
{
    public Mask mask;
    public Image mask_image;

    public Image body;
    public Image hair;
    public Image cloth;
    public Image pant;
    

    public void Show(PersonData personData)
    {
        string hairId = GetHairId(personData);
        
        string clothId = GetClothId(personData);
        
        hair.sprite = SourceManager.LoadHair(hairId);
       
        cloth.sprite = SourceManager.LoadCloth(clothId);

        pant.sprite = SourceManager.LoadPant(GetPantId(personData));
    }

    /// <summary>
    /// Player figures always show with the mask enabled.
    /// </summary>
    public void Show(PlayerInfo playerInfo)
    {
        Show(playerInfo.sex, playerInfo.hair_id, playerInfo.cloth_id, playerInfo.pant_id,true);
        
    }

    /// <summary>
    /// Sprite names take the form part_b_id for boys and part_g_id otherwise. A boy with hair 3
    /// gives "hair_b_3".
    /// </summary>
    public void Show(SexEnum sex,int hair_id,int cloth_id,int pant_id,bool ismask)
    {
        string hairId, clothId, pantId;
        if (sex == SexEnum.boy)
        {
            hairId = "hair_b_" + hair_id.ToString();
            clothId = "cloth_b_" + cloth_id.ToString();
            pantId = "pant_b_" + pant_id.ToString();
        }
        else
        {
            hairId = "hair_g_" + hair_id.ToString();
            clothId = "cloth_g_" + cloth_id.ToString();
            pantId = "pant_g_" + pant_id.ToString();
        }

        hair.sprite = SourceManager.LoadHair(hairId);
        cloth.sprite = SourceManager.LoadCloth(clothId);
        pant.sprite = SourceManager.LoadPant(pantId);

        // The Mask component and its Image are switched together.
        if (ismask)
        {
            mask_image.enabled = true;
            mask.enabled = true;
        }
        else
        {
            mask_image.enabled = false;
            mask.enabled = false;
        }
        
    }

    /// <summary>
    /// Same naming as in Show: a girl with hair 2 gives "hair_g_2".
    /// </summary>
    private string GetHairId(PersonData personData)
    {
        string hairId = string.Empty;
        if (personData.sex == SexEnum.boy)
        {
            hairId = "hair_b_" + personData.hair_id.ToString();
        }
        else
        {
            hairId = "hair_g_" + personData.hair_id.ToString();
        }
        return hairId;
    }

    private string GetClothId(PersonData personData)
    {
        string clothId = string.Empty;
        if (personData.sex == SexEnum.boy)
        {
            clothId = "cloth_b_" + personData.cloth_id.ToString();
        }
        else
        {
            clothId = "cloth_g_" + personData.cloth_id.ToString();
        }

        return clothId;
    }

    private string GetPantId(PersonData personData)
    {
        string pantId = string.Empty;
        if (personData.sex == SexEnum.boy)
        {
            pantId = "pant_b_" + personData.pant_id.ToString();
        }
        else
        {
            pantId = "pant_g_" + personData.pant_id.ToString();
        }

        return pantId;
    }

    public void appear()
    {
        StopAllCoroutines();
        StartCoroutine(appearCor());
    }

    /// <summary>
    /// Grows toward 1 by 40% of the gap per step; from the DisAppear width of 0 the x scale runs
    /// 0.4, 0.64, 0.78, 0.87, 0.92, 0.95, then snaps to 1.
    /// </summary>
    IEnumerator appearCor()
    {
        Vector3 tar = new Vector3(1f, 1f, 1f);

        while (transform.localScale.x < 0.95f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, tar, 0.4f);
            yield return new WaitForSeconds(0.02f);
        }

        transform.localScale = tar;
    }

    public void DisAppear()
    {
        // Collapses only x, so appear widens the figure while its height stays at 1.
        this.transform.localScale = new Vector3(0f, 1f, 1f);
    }
}
