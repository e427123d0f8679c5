/*
 * Gathers the part options for a character maker. Under the first child of this object, the first
 * three children are the head, body and leg groups. Each group's children after its first are
 * collected into an array and hidden, and the first child of each group is left untouched.
 */
using UnityEngine;

public class MakerMenu : MonoBehaviour
{
    [SerializeField] private GameObject[] Heads;
    [SerializeField] private GameObject[] Bodys;
    [SerializeField] private GameObject[] Legs;

    private GameObject HeadOrg;
    private GameObject BodyOrg;
    private GameObject LegOrg;
    /// <summary>
    /// Indexes for the chosen head, body and leg; Awake never sets them, so they start at zero.
    /// </summary>
    private int headNum;
    private int bodyNum;
    private int legNum;

    private void Awake()
    {
        HeadOrg = transform.GetChild(0).gameObject.transform.GetChild(0).gameObject;
        BodyOrg = transform.GetChild(0).gameObject.transform.GetChild(1).gameObject;
        LegOrg = transform.GetChild(0).gameObject.transform.GetChild(2).gameObject;

        // The size is childCount minus one because the group's first child is left out; a group
        // with no children would give a size of -1 and throw.
        Heads = new GameObject[HeadOrg.transform.childCount - 1]; //Get the num of children
        Bodys = new GameObject[BodyOrg.transform.childCount - 1]; //Get the num of children
        Legs = new GameObject[LegOrg.transform.childCount - 1];

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < Heads.Length; j++)
            {
                // Offset by one so that array slot 0 maps to the group's second child.
                Heads[j] = HeadOrg.transform.GetChild(j + 1).gameObject;

                Heads[j].SetActive(false);
            }
            for (int k = 0; k < Bodys.Length; k++)
            {
                Bodys[k] = BodyOrg.transform.GetChild(k + 1).gameObject;

                Bodys[k].SetActive(false);
            }
            for (int l = 0; l < Legs.Length; l++)
            {
                Legs[l] = LegOrg.transform.GetChild(l + 1).gameObject;

                Legs[l].SetActive(false);
            }
        }
    }

    public void nextHead()
    {
    }
}
