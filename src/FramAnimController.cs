/*
 * Drives a sprite frame animation for battle effects and tells BattleMain when it ends.
 * SetAnimationState configures the FrameAnimation component and shows the first frame. The
 * five-argument form also names a completion callback. In non-Loop modes, FrameAnimation calls it
 * on the given object. In Loop mode, this component invokes it on itself after half a second. Each
 * CallWhen method notifies BattleMain which effect finished, then destroys this object unless the
 * mode is Loop.
 */
using UnityEngine;
using System.Reflection;

public class FramAnimController : MonoBehaviour {

	public FrameAnimation AnimationScript;
	
	public UISprite AnimationSprite;

	/// <summary>
	/// Kept so ResourcesRecycle can tell Loop animations, which are left alive, from the other
	/// modes.
	/// </summary>
	private FrameAnimMode playMode;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Sets the state of the animation.(没有播放完毕的版本)
	/// </summary>
	/// <param name="PlayMode">播放的模式</param>
	/// <param name="PlayName">资源名字</param>
	/// <param name="frameNumber">总共的帧数</param>
	public void SetAnimationState(FrameAnimMode PlayMode,string PlayName,int frameNumber)
	{
		playMode=PlayMode;
		AnimationScript.Mode = PlayMode;
		AnimationScript.ImageName = PlayName;
		AnimationScript.frameNumber = frameNumber;
		// Speed is 0.08 scaled by the current BattleSpeed; a BattleSpeed of 2 gives 0.16.
		AnimationScript.Speed = 0.08f * BattleMain.Instance.BattleSpeed;
		// Shows the sprite PlayName_01 as the first frame before the animation script is enabled.
		AnimationSprite.spriteName= PlayName + "_01";
		AnimationSprite.enabled = true;
		AnimationScript.enabled = true;
	}
	/// <summary>
	/// Sets the state of the animation.(播放完毕的版本)
	/// </summary>
	/// <param name="PlayMode">Play mode.</param>
	/// <param name="PlayName">Play name.</param>
	/// <param name="frameNumber">frameNumber.</param>
	/// <param name="Eventobject">播放完毕时需要Call的对象.</param>
	/// <param name="Eventfunction">播放完毕Call对象里的那个function.</param>
	public void SetAnimationState(FrameAnimMode PlayMode,string PlayName,int frameNumber,GameObject Eventobject,string  Eventfunction)
	{
		playMode=PlayMode;
		AnimationScript.Mode = PlayMode;
		AnimationScript.ImageName = PlayName;
		AnimationScript.frameNumber = frameNumber;
		AnimationScript.Speed = 0.08f * BattleMain.Instance.BattleSpeed;

		if (PlayMode == FrameAnimMode.Loop){
			// In Loop mode the callback is not handed to FrameAnimation; a 0.5 second timer fires
			// it instead. GetMethod looks the name up on this component's type, not on
			// Eventobject, so Eventfunction must name a public method of this class such as
			// CallWhenAttackFinished.
			UnityTimer.Start(this,0.5f,delegate {

				MethodInfo method = this.GetType().GetMethod(Eventfunction);  
				method.Invoke(this, null); 

			});
		}


		else{
			// In the other modes, FrameAnimation is given the object and method name to call when
			// playback completes.
			AnimationScript.EventObject=Eventobject;
			AnimationScript.EventFunction=Eventfunction;
		}
		AnimationSprite.spriteName= PlayName + "_01";
		AnimationSprite.enabled = true;
		AnimationScript.enabled = true;
	}

	/// <summary>
	/// Resourceses the recycle.回收资源(如果是在Once的情况下才执行此方法)
	/// </summary>
	void ResourcesRecycle()
	{
		// Loop-mode objects are left in place; every other mode destroys this GameObject, so
		// nothing should use it after a CallWhen method returns.
		if(playMode != FrameAnimMode.Loop)
		{
			DestroyObject (this.gameObject);
		}
	}

	#region 攻击播放完毕回调方法;
	public void CallWhenAttackFinished()
	{
		BattleMain.Instance.AttackEnd();
		ResourcesRecycle();
	}
	#endregion

	#region 添加Buffer--魔法阵播放完毕回调方法;
	public void CallWhenAddBuffer()
	{
		BattleMain.Instance.AddBuffEnd();
		ResourcesRecycle();
	}
	#endregion

	#region 添加攻击次数的动画播放完毕调用的方法;
	public void CallWhenMultiAction()
	{
		// Passes this GameObject's name to BattleMain along with the notice.
		BattleMain.Instance.MultiActionEnd(this.gameObject.name);
		ResourcesRecycle();
	}
	#endregion

	#region 播放"格担"的动画播放完毕调用的方法;
	/// <summary>
	/// Calls the when parry.
	/// </summary>
	public void CallWhenParry()
	{
		BattleMain.Instance.ParryEnd();
		ResourcesRecycle();
	}
	#endregion

	#region 播放"冰格担"的动画播放完毕调用的方法;
	/// <summary>
	/// Calls the when parry.
	/// </summary>
	public void CallWhenIceParry()
	{
		BattleMain.Instance.IceParryEnd();
		ResourcesRecycle();
	}
	#endregion	
	
	#region 播放"闪避"的动画播放完毕调用的方法;
	/// <summary>
	/// Calls the when dodge.
	/// </summary>
	public void CallWhenDodge()
	{
		BattleMain.Instance.DodgeEnd();
		ResourcesRecycle();
	}
	#endregion

	#region 反击动画结束后调用的方法;
	/// <summary>
	/// Calls the when couterattack.
	/// </summary>
	public void CallWhenCounterattack()
	{
		BattleMain.Instance.CounterattackEnd();
		ResourcesRecycle();
	}
	#endregion

	#region 动画结束后调用的方法;
	public void CallWhenAddTempATT()
	{
		BattleMain.Instance.AttChangeEnd();
		ResourcesRecycle();
	}
	#endregion

	#region 动画结束后调用的方法;
	public void CallWhenMoved()
	{
		BattleMain.Instance.AnmEndToMove();
		ResourcesRecycle();
	}
	#endregion

	//开始播放只有动画是调用的方法;
	public void CallWhenOnlyAnmi()
	{
		BattleMain.Instance.OnlyAnmiEnd();
		ResourcesRecycle();
	}
	//法术格挡播放完成的时候调用;
	public void CallWhenMagicParry()
	{
		BattleMain.Instance.MagicParryEnd();
		ResourcesRecycle();
	}
	//法术抵消后播放完成的时候调用;
	public void CallWhenManaBurn()
	{
		BattleMain.Instance.ManaBurnEnd();
		ResourcesRecycle();
	}
	//开始免疫动画播放完成后调用;
	public void CallWhenImmune()
	{
		BattleMain.Instance.ImmuneEnd();
		ResourcesRecycle();
	}
}
