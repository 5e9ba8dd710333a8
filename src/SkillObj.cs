/*
 * Pairs a GameObject given at construction with a Count starting at zero.
 */
using UnityEngine;

public class SkillObj  {
    public GameObject Obj;
    public int Count;
    public SkillObj(GameObject Loadobj)
    {
        Obj = Loadobj;
	}
}
