/*
 * Each frame, this tracks the tilemap cell under the pointer and snaps this object to the
 * whole-unit world position beneath it, with z held at zero. A press on this object records that
 * snapped position as a start point.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class Mouse : MonoBehaviour
{
    [Header("TileMap")]
    [SerializeField] Tilemap ground;
    public Vector3Int currentTile;

    [Header("Arrow")]
    [SerializeField] GameObject ArrowHead;
    [SerializeField] GameObject ArrowBosy;

    [SerializeField] GameObject turnPoint;



    Vector3Int startPos;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Multiplying by (1,1,0) zeroes z, which the camera depth carries into ScreenToWorldPoint;
        // for example, cell (3,-2,-10) becomes (3,-2,0).
        currentTile = ground.WorldToCell(Camera.main.ScreenToWorldPoint(Input.mousePosition)) * (Vector3Int.one - Vector3Int.forward);

        transform.position = Vector3Int.FloorToInt(Camera.main.ScreenToWorldPoint(Input.mousePosition)) * (Vector3Int.one - Vector3Int.forward);
    }
    void ArrowDraw()
    {
    }



    private void OnMouseDown()
    {
        startPos = Vector3Int.FloorToInt(transform.position);


    }
}
