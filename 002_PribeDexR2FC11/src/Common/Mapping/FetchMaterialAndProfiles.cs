using System.Collections.Generic;

namespace PribeDex.R2F.Common.Mapping
{
	/// <summary>
	/// Adds two lists to items: the model's materials (structural type number followed directly by
	/// the name, e.g. "1Concrete") and its profiles ("Family Type").
	/// </summary>
	public delegate void FetchMaterialAndProfiles(List<List<string>> items);
}
