using UnityEngine;

// Elicottero: un aereo con la fune di recupero
public class Aircraft_MH60 : Aircraft {
	public Rope Rope;
}
