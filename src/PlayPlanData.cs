/*
 * Wraps a single name string and nothing else.
 */
using UnityEngine;

public class PlayPlanData
{
    public string play_name;
}
