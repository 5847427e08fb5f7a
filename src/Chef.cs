/*
 * A creature coordinator that adds nothing to AbstractCreatureCoordinator; ObjectManager.Chef
 * finds it by type.
 */
using UnityEngine;

public class Chef : AbstractCreatureCoordinator {
}
