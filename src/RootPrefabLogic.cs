using UnityEngine;

/// <summary>
/// Lays out maxRows by maxInstancesPerRow copies of Prefab on a grid in the XZ plane at y = 0.
/// </summary>
public class RootPrefabLogic : MonoBehaviour
{
    public GameObject Prefab;

    public Transform Parent;

    public int maxRows = 10;
    public int maxInstancesPerRow = 1000;

    public float offSetX = 2f;
    public float offSetZ = 2f;

    // Start is called before the first frame update
    void Start()
    {
        // With the defaults this creates 10 * 1000 = 10000 instances in one frame.
        for (int i = 0; i < maxRows; i++)
        {
            for (int j = 0; j < maxInstancesPerRow; j++)
            {
                // Row i sits at x = i * offSetX and entry j at z = j * offSetZ, e.g. i = 3, j = 5
                // gives (6, 0, 10) with the default offsets.
                var newPrefab = Instantiate(Prefab, new Vector3(i * offSetX, 0, j * offSetZ), Quaternion.identity);
                newPrefab.transform.parent = Parent;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
