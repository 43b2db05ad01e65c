using System;
using UnityEngine;

namespace Meldator
{
	public interface IEditorBookmarkObject
	{
		//How the developer will be able to jump to certain spots they want
		Action[] BookmarkActions { get; }
	}
}
