/*
 * Gives the menu scene a random look at start: one building is turned on, and the sky and ground
 * each get a material picked from their arrays.
 */
using UnityEngine;

public class MenuRandomizer : MonoBehaviour {


    [SerializeField]
    private MeshRenderer m_skyRenderer;
    [SerializeField]
    private MeshRenderer m_groundRenderer;



    [SerializeField]
    private Material[] m_groundMaterialArray;
    [SerializeField]
    private Material[] m_skyMaterialArray;


    [SerializeField]
    private GameObject[] m_buildingArray;






    void Start()
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length - 1 can
        // be picked, and an empty array gives an index out of range.
        m_buildingArray[Random.Range(0, m_buildingArray.Length)].SetActive(true);


        m_skyRenderer.material = m_skyMaterialArray[Random.Range(0, m_skyMaterialArray.Length)];
        m_groundRenderer.material = m_groundMaterialArray[Random.Range(0, m_groundMaterialArray.Length)];

        
    }


	
}
