/*
 * Signal type whose payload is a list of SWS road PathManagers.
 */
using System.Collections.Generic;
using SWS;
using UnityEngine;
using strange.extensions.signal.impl;

public class PopulateModelSignal : Signal<List<PathManager>>
{

}
