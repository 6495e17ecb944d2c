/*
 * Maps a value between min and max onto the range 0 to 1.
 */
using UnityEngine;

public class Mathf0Y1Float : MonoBehaviour
{
public float Resultado;

public float Minimo = 60;
public float Maximo = 90;

[Range (0, 100)]
public float Valor = 75f;

	// Use this for initialization
	void Start ()
	{

	}
	
	void Update ()
	{
	}//Final de Update()

public float GetBetweenValue (float min, float max, float inputValue)
 {
  // For example, 75 between 60 and 90 gives 15/30 = 0.5, and values outside the range clamp to 0
  // or 1.
  return Mathf.Clamp((inputValue - min) / (max - min), 0f, 1f);
 }


}
