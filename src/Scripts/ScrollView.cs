// The scrolling list a window fills with its tiers: stacks them one below the other, scrolls on a drag, and starts doClick on a tapped tier.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ScrollView : MonoBehaviour
{
	public Camera guiCam;

	// Distance between the tops of two tiers, in the list's own units.
	public float tierHeight = 1.0f;

	Window mWindow;
	List<GameObject> tiers = new List<GameObject>();

	// How far the list is scrolled up.
	float offset;

	bool pressed;
	bool dragging;
	Vector2 pressPos;
	Vector2 lastPos;

	public virtual void Start(){
		// the window that owns the list is the nearest one up the hierarchy
		Transform t = transform;
		while(t && !mWindow){
			mWindow = (Window)t.GetComponent(typeof(Window));
			t = t.parent;
		}
	}

	// Puts the tier in the list, below the ones added before; it keeps its own x and z.
	// The window adds its tiers again each time it opens: a tier already listed keeps its place.
	public virtual void addChild(GameObject child){
		if(!tiers.Contains(child))
			tiers.Add(child);
		Vector3 pos = child.transform.localPosition;
		child.transform.parent = transform;
		child.transform.localPosition = pos;
		placeTiers();
	}

	void placeTiers(){
		for(int i = 0; i < tiers.Count; i++){
			Vector3 pos = tiers[i].transform.localPosition;
			pos.y = offset - i * tierHeight;
			tiers[i].transform.localPosition = pos;
		}
	}

	public virtual void Update(){

		if(mWindow.shouldActive != 1)
			return;

		bool down;
		bool held;
		bool up;
		Vector2 pos;

		if(Input.touchCount > 0){
			Touch touch = Input.GetTouch(0);
			pos = touch.position;
			down = touch.phase == TouchPhase.Began;
			held = touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary;
			up = touch.phase == TouchPhase.Ended;
		}
		else{
			pos = Input.mousePosition;
			down = Input.GetMouseButtonDown(0);
			held = Input.GetMouseButton(0);
			up = Input.GetMouseButtonUp(0);
		}

		if(down){
			pressed = true;
			dragging = false;
			pressPos = pos;
			lastPos = pos;
		}
		else if(pressed && (held || up)){

			// a finger that moves 20 pixels drags the list instead of tapping
			if(!dragging && Mathf.Abs(pos.y - pressPos.y) >= 20)
				dragging = true;

			if(dragging){
				float tierPixels = guiCam.WorldToScreenPoint(transform.TransformPoint(new Vector3(0, tierHeight, 0))).y - guiCam.WorldToScreenPoint(transform.position).y;
				offset = Mathf.Clamp(offset + (pos.y - lastPos.y) * tierHeight / tierPixels, 0, (tiers.Count - 1) * tierHeight);
				placeTiers();
			}
			lastPos = pos;

			if(up){
				pressed = false;
				if(!dragging){
					Ray ray = guiCam.ScreenPointToRay(pos);
					RaycastHit hit;
					for(int i = 0; i < tiers.Count; i++){
						Collider tierCollider = (Collider)tiers[i].GetComponentInChildren(typeof(Collider));
						if(tierCollider && tierCollider.Raycast(ray, out hit, 1000.0f)){
							GenericTier tier = (GenericTier)tiers[i].GetComponent(typeof(GenericTier));
							tier.StartCoroutine(tier.doClick());
							break;
						}
					}
				}
			}
		}
	}
}
