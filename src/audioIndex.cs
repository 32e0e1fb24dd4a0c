/*
 * Holds one Inspector-set integer index and has no logic.
 */
using UnityEngine;

public class audioIndex : MonoBehaviour {

    public int indexN;





}
