/*
 * Cycles through a set of scene objects and shows the current one's name in a UI label. The index
 * starts at 0 and wraps around. After each NextCamera call, only the object at the new index is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;
    private int m_CurrentActiveObject;
    
    private void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }
    
    public void NextCamera()
    {
        // Moves to the next index and wraps to 0 after the last one: with 3 objects, index 2 goes
        // back to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
        
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }
        m_CurrentActiveObject = nextactiveobject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
