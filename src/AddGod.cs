using UnityEngine;

[System.Serializable]
public class AddGod : MonoBehaviour
{
    private float timer;

    void Main()
    {

    }
}
