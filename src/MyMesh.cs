using UnityEngine;

/// <summary>
/// Draws a red line after the camera renders, from a start point fixed by pressing Space to the
/// current mouse position. OnPostRender runs only when this component sits on a Camera. Positions
/// are divided by screen size to fit GL.LoadOrtho's 0 to 1 range.
/// </summary>
public class MyMesh : MonoBehaviour
{
	
	public Material mat;


	Vector3 startVertex;
	Vector3 mousePos;
	
	void Update()
	{
		mousePos = Input.mousePosition;
		if (Input.GetKeyDown(KeyCode.Space))
			startVertex = new Vector3 (mousePos.x/Screen.width,mousePos.y/Screen.height, 0);
	}
	
	void OnPostRender()
	{
		if (!mat)
		{
			Debug.LogError("Please Assign a material on the inspector");
			return;
		}
		GL.PushMatrix();
		mat.SetPass(0);
		GL.LoadOrtho();
		
		GL.Begin(GL.LINES);
		GL.Color(Color.red);
		
		GL.Vertex(startVertex);
		// For example, a mouse at (960, 540) on a 1920x1080 screen maps to (0.5, 0.5), the screen
		// centre.
		GL.Vertex(new Vector3(mousePos.x/Screen.width,mousePos.y/Screen.height, 0));
	
		
		
		GL.End();
		GL.PopMatrix();
	}	
	
	
	
	void Example()
	{
		startVertex = new Vector3(0,0,0);
	}
}
