/*
 * Stops the car for a tapping task at a checkpoint and gives control back once the tap target is
 * reached. StartExtension takes the shared FuelTankObject, passes it the tap step, idle step and
 * desired value, and subscribes to its completion event. It then turns off player input and
 * driving and zeroes the vehicle's velocity. On completion, HandleExtensionEnded raises
 * ExtensionEnded, clears both flags, lets the car drive again and re-enables input. carController
 * is set only by the VehicleLoaded handler, so StartExtension needs a vehicle to have loaded
 * first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using ParkingGame.Gameplay;


public class FuelTankCheckpointExtension : MonoBehaviour, ICheckpointExtension
{
	public bool IsRegistered
	{
		get { return isRegistered; }
		private set { isRegistered = value; }
	}

	public bool IsActive
	{
		get { return isActive; }
		private set { isActive = value; }
	}

	private bool isRegistered = false;
	private bool isActive = false;

	public float fuelTankTapStep;
	public float fuelTankIdleStep;
	public float fuelTankDesiredValue;
	public FuelTankObject fuelTankObject;

	private TouchScreenCarController carController;

	public event Action ExtensionStarted;
	private void OnExtensionStarted()
	{
		if (ExtensionStarted != null)
		{
			ExtensionStarted();
		}
	}

	public event Action ExtensionEnded;

	public void ElementParametersLoaded(Dictionary<object, object> elementParameters)
	{
		// The casts unbox the stored objects, so a missing key throws KeyNotFoundException, and a
		// value boxed as another type (such as double) throws InvalidCastException.
		fuelTankDesiredValue = (float)elementParameters[ "fuelTankDesiredValue" ];
		fuelTankIdleStep = (float)elementParameters[ "fuelTankIdleStep" ];
		fuelTankTapStep = (float)elementParameters[ "fuelTankTapStep" ];
	}

	public void ElementParametersSaving(Dictionary<object, object> elementParameters)
	{
		// The keys match the ones read in ElementParametersLoaded, so saved values load back the
		// same way.
		elementParameters["fuelTankDesiredValue"] = fuelTankDesiredValue;
		elementParameters["fuelTankIdleStep"] = fuelTankIdleStep;
		elementParameters["fuelTankTapStep"] = fuelTankTapStep;
	}

	public void CleanForRewind()
	{
		// The completion handler is detached before tapping ends early, so this extension stops
		// reacting to that tank. Both flags keep their values.
		if (isRegistered && fuelTankObject != null)
		{
			fuelTankObject.TapTargetCompleted -= HandleExtensionEnded;
			fuelTankObject.EndTappingPrematurely();
		}
	}

	public void ResetState()
	{
		// Starts the extension again only if it was registered. This sets up the tank again,
		// subscribes to it and freezes the car once more.
		if (isRegistered)
		{
			StartExtension();
		}
	}

	public void ResetState( bool isActive, bool isRegistered )
	{
		// Only the flags are restored here; the tank and the car are left untouched.
		this.isActive = isActive;
		IsRegistered = isRegistered;
	}

	public void ResetObjectState()
	{
		if (fuelTankObject != null)
		{
			fuelTankObject.TapTargetCompleted -= HandleExtensionEnded;
		}

		// Drops both the tank reference and its subscription, so a later StartExtension has to
		// fetch FuelTankObject.Instance again.
		fuelTankObject = null;

		isRegistered = false;
		isActive = false;
	}

	public void StartExtension()
	{
		fuelTankObject = FuelTankObject.Instance;
		isRegistered = true;

		fuelTankObject.SetupTargetValues(fuelTankTapStep, fuelTankIdleStep, fuelTankDesiredValue);
		fuelTankObject.TapTargetCompleted += HandleExtensionEnded;

		isActive = true;
		OnExtensionStarted();

		if (PlayerInput.Instance != null)
		{
			PlayerInput.Instance.IsEnabled = false;
		}

		// This throws NullReferenceException if VehicleLoaded has not fired yet, because
		// carController would still be null.
		carController.canDrive = false;
		// Zeroing the velocity makes the car stop at once instead of coasting while driving is
		// disabled.
		GameManager.Instance.Vehicle.Rigidbody.velocity = Vector3.zero;
	}

	public void StopExtension()
	{
	}

	private void RefreshCarGearStick()
	{
		GearStick gearStick = SteeringOptionsManager.Instance.CurrentSteeringSetupObject.GetComponentInChildren<GearStick>();
		// At state 0 the stick is moved up one state. At any other state its event is raised
		// again, so listeners pick up the current gear.
		if (gearStick.State == 0)
		{
			gearStick.IncreaseState();
		}
		else
		{
			gearStick.CallEvent();
		}
	}

	void Start()
	{
		if (GameManager.Instance != null)
		{
			GameManager.Instance.VehicleLoaded += HandleVehicleLoaded;
		}
	}

	void HandleVehicleLoaded()
	{
		carController = GameManager.Instance.Vehicle.GetComponent<TouchScreenCarController>();
	}

	private void HandleExtensionEnded()
	{
		// ExtensionEnded is raised before the flags are cleared, so listeners still see IsActive
		// and IsRegistered as true.
		if (ExtensionEnded != null)
		{
			ExtensionEnded();
		}

		isActive = false;
		isRegistered = false;

		carController.canDrive = true;
		RefreshCarGearStick();

		if (PlayerInput.Instance != null)
		{
			PlayerInput.Instance.IsEnabled = true;
		}
	}

	void OnDestroy()
	{
		if (GameManager.Instance != null)
		{
			// Unsubscribing from both events stops callbacks from reaching this component after it
			// is destroyed.
			GameManager.Instance.VehicleLoaded -= HandleVehicleLoaded;
		}

		if (fuelTankObject != null)
		{
			fuelTankObject.TapTargetCompleted -= HandleExtensionEnded;
		}
	}
}
