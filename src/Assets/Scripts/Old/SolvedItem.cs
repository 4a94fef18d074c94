/*
 * Carries a ProblemController.soloution value on its GameObject and has no behaviour of its own.
 */
using UnityEngine;

public class SolvedItem : MonoBehaviour {
        
    public ProblemController.soloution mySoloution;
}
