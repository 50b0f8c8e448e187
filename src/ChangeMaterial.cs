/*
 * Each frame replaces this renderer's whole material array, using material2 when ao is true and
 * material1 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterial : MonoBehaviour 
{
	public bool ao;
	public Material[] material1;
	public Material[] material2;
 
    public virtual void Start () 
    {
    }
    
    public virtual void Update () 
    {
    	if(ao == false)
    		renderer.materials = material1;
    	
    	if(ao == true)
    		renderer.materials = material2;
    }
}
