using UnityEngine;

public class DosMateriales : MonoBehaviour {
    public GameObject Obj;
    public Material mat;

    // Use this for initialization
    void Start () {
        // This recolours the material asset itself, so every renderer sharing it turns red.
        mat.color = Color.red;

	}
	

}
