/*
 * Creates the input controllers listed in its settings asset, keeping only those allowed in the
 * current build type. Each frame it feeds their input through an InputsMapper into the active
 * ActionsController. The dragon actions controller is active only while the raiding camera
 * behaviour is on and the raid is running. The ActionsController setter switches every controller
 * on or off as the value moves between null and non-null. The first instance becomes the static
 * Instance and is the only one that creates controllers.
 */
using System;
using UnityEngine;

[Serializable]
public class InputControllersForDragonAtRaid : MonoBehaviour
{
	[SerializeField]
	private InputControllersForDragonAtRaidSettings settings;

	/// <summary>
	/// Has the same length as the settings list; slots whose prefab is null or not allowed in this
	/// build stay null.
	/// </summary>
	private InputControllerBase[] controllers; 

	private InputsMapper inputsMapper = new InputsMapper();
	private DragonActionsController dragonActionsController = new DragonActionsController();
	private ActionsController actionsController = null;

	private ActionsController ActionsController
	{
		get
		{
			return this.actionsController;
		}
		set 
		{
			// Whenever the value changes, each controller gets Activate(true) for a non-null value
			// and Activate(false) when it becomes null.
			if (value != this.actionsController) 
			{
				foreach (InputControllerBase controller in this.controllers) 
				{
					if (controller != null)
					{
						controller.Activate(value != null);
					}
				}
				this.actionsController = value;
			} 
		}
	}

	public static InputControllersForDragonAtRaid Instance { get; private set; }
	public VirtualJoystick Joystick { get; private set; }

	public bool IsUsingAnActionsController
	{
		get
		{
			return this.actionsController != null;
		}
	}

	private bool ShouldUseDragonActionsController
	{
		get
		{	
			return EnemyKingdomCameraBehavioursController.Instance.IsRaidingBehaviourActive && EnemyKingdomManager.Instance.RaidIsRunning;		
		}
	}

	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			this.InstantiateInputControllers(this.transform);
		}		
	}

	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	private void InstantiateInputControllers(Transform parent)
	{
		this.controllers = new InputControllerBase[this.settings.AvailableControllerPrefabs.Count];
		// Prefabs are built from last to first, so when several gamepad prefabs exist, the
		// Joystick ends up taken from the lowest index.
		for (int index = this.settings.AvailableControllerPrefabs.Count - 1; index >= 0; index--)
		{
			InputControllerBase controllerPrefab = this.settings.AvailableControllerPrefabs[index];
			if (controllerPrefab != null && this.MustUseController(controllerPrefab.Availability))
			{
				this.controllers[index] = this.InstantiateController(this.settings.AvailableControllerPrefabs[index], parent);
			}
		}
	}

	private bool MustUseController(InputControllerAvailability availability)
	{
		// OnlyInDebug applies only in debug builds, OnlyInNonDebug only in release builds and
		// OnBothBuilds in both; any other value is skipped.
		if (availability == InputControllerAvailability.OnlyInDebug && Debug.isDebugBuild)
		{
			return true;
		}
		if (availability == InputControllerAvailability.OnlyInNonDebug && !Debug.isDebugBuild)
		{
			return true;
		}
		if (availability == InputControllerAvailability.OnBothBuilds)
		{
			return true;
		}
		return false;
	}

	private InputControllerBase InstantiateController(InputControllerBase controllerPrefab, Transform parent)
	{
		InputControllerBase instance = Instantiate(controllerPrefab) as InputControllerBase;
		if (instance != null)
		{
			// UnityEngine.Object converts to bool, so this checks that the clone is a live
			// VirtualGamepadController.
			if (instance as VirtualGamepadController)
			{
				this.Joystick = (instance as VirtualGamepadController).Joystick;
			}
			instance.transform.parent = parent;
			// New controllers start inactive until an actions controller is set.
			instance.Activate(false);
		}
		return instance;
	}

	private void Update()
	{
		// Input is processed with the controller chosen in the previous frame, so a switch takes
		// effect from the next frame.
		this.ProcessInput();
		this.SetProperActionsController();
	}

	private void ProcessInput()
	{
		if (this.actionsController != null)
		{
			foreach (InputControllerBase controller in this.controllers)
			{
				this.inputsMapper.ReadInputs(controller);
			}
			this.inputsMapper.ExecuteActions(this.actionsController);
		}
	}

	private void SetProperActionsController()
	{
		if (this.ShouldUseDragonActionsController)
		{
			if (this.ActionsController != this.dragonActionsController)
			{
				this.ActionsController = this.dragonActionsController;
			}
		}
		else
		{
			this.ActionsController = null;
		}
	}

	public void SetActiveFirebreathForTutorial(bool isActive)
	{
		// Tutorial calls pass whether a feature is allowed, and that value is stored inverted as a
		// disabled flag.
		this.dragonActionsController.IsFirebreathDisabledForTutorial = !isActive;
	}

	public void SetActiveSpellForTutorial(bool isActive)
	{
		this.dragonActionsController.IsSpellDisabledForTutorial = !isActive;
	}

	public void SetActiveJoystickForTutorial(bool isActive)
	{
		this.dragonActionsController.IsJoystickDisabledForTutorial = !isActive;
	}
}
