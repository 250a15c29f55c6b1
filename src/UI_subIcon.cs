/*
 * An icon that bobs on its local y around its starting height and shows its first child while
 * pressed. Its colliders stay off until open, which also picks a random bob amplitude and rate;
 * close turns them off again.
 */
using UnityEngine;

public class UI_subIcon : BackInterSuper {

	public float speed, limit;
	float _y;
	public GameObject child;
	void Awake(){
		GetComponent<BoxCollider2D>().enabled = false;
	}
	public virtual void Start(){
		child = transform.GetChild (0).gameObject;
		child.SetActive (false);
		_y = transform.localPosition.y;
	}
	public virtual void Update(){
		// The offset is limit times the sine of speed*time. With limit 0.0004, the icon moves at
		// most 0.0004 above or below _y.
		transform.localPosition = new Vector3 (transform.localPosition.x,  _y +limit*Mathf.Sin (speed * Time.time) , transform.localPosition.z);
	}
	public virtual void open(){
		foreach (Collider2D collider in GetComponents<BoxCollider2D>()) {
			collider.enabled = true;
		}
		limit = Random.Range (0.0003f, 0.0005f);
		speed = Random.Range (0.2f,1.5f);		
	}
	public virtual void close(){
		foreach (Collider2D collider in GetComponents<BoxCollider2D>()) {
			collider.enabled = false;
		}
	}
	public virtual void OnMouseDown(){
		child.SetActive (true);
	}
	public virtual void OnMouseUp(){
		child.SetActive (false);
	}
}
