using UnityEngine;

public class wheelSlip : MonoBehaviour
{
	public WheelCollider CorrespondingCollider; 
	
	public GameObject SlipPrefab; 
	
	private bool isPlayingSideways;
	private bool isPlayingForward;
	
	private RaycastHit hit; 
	private Vector3 ColliderCenterPoint; 
	private WheelHit CorrespondingGroundHit;
	private float emitSize;
	
	void  Start (){
	
	}

	/// <summary>
	/// Each physics step reads this wheel's ground contact; side slip is checked first, then
	/// forward slip. A forward slip over 1.5 sets maxSize last; else the side pass's value stays.
	/// </summary>
	void  FixedUpdate (){
	
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		
		emitSize=Mathf.Abs(CorrespondingGroundHit.sidewaysSlip);
		
		// Smoke starts only above a slip of 1.5. A slip of 3 gives maxSize 1.5.
		if(emitSize>1.5f){
		if (SlipPrefab){ 
				 
				SlipPrefab.GetComponent<ParticleEmitter>().maxSize=emitSize/2f;
				
				if(GetComponent<AudioSource>()){
					if(!isPlayingSideways){
				}
				}
			
							} 
		}else{
		
			if (SlipPrefab) SlipPrefab.GetComponent<ParticleEmitter>().maxSize=0;
			if(GetComponent<AudioSource>()){
					if(isPlayingSideways){
				}
				}
		}
		
		emitSize=Mathf.Abs(CorrespondingGroundHit.forwardSlip);
		
		if(emitSize>1.5f){
		if (SlipPrefab){ 
				 
				SlipPrefab.GetComponent<ParticleEmitter>().maxSize=emitSize/2f;
				
				 SkidMesh();
				
				if(GetComponent<AudioSource>()){
					if(!isPlayingForward){
				}
				}
			
			} 
		}else{
		 	
			if(GetComponent<AudioSource>()){
					if(isPlayingForward){
				}
				}
		}
	}
	
	void SkidMesh ()
	{
	}
}
