using UnityEngine;

public class DetectaarNumeroInt : MonoBehaviour
{
public int NumeroInt;
public float NumeroFloat;
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.C))
		{
			// In C#, % keeps the dividend's sign: -7 % 6 gives -1, not 5.
			print("(Int)" + NumeroInt % 6); //El residuo de propocionar los int
			// Float % works the same way: 7.5 % 6 gives 1.5.
			print("(Float)" +NumeroFloat % 6); //Residuo con float?
		}
	}
}
