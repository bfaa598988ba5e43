/*
 * Picks a random outfit from a catalogue of appearance items. Randomize clears the caller's list
 * and asks AssignItems for one item per slot type, in a fixed order. AssignItems filters the
 * catalogue by type and gender, keeps the least used items and hands its pick to AddFeature.
 * AddFeature counts the use, adds the item or a one-point copy of it, and then adds its
 * dependencies. UsedCount on catalogue items is the state shared across calls, so repeated outfits
 * spread over the catalogue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SLog;
using System.Collections.ObjectModel;
using System.Xml.Serialization;


namespace Zalmetro.Genetics
{
	[XmlRoot("Appearance")]
  public class Appearance
  {
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();     
    public Appearance()
    {
    }

		[XmlArray("AppearanceItems")]
    public ObservableCollection<AppearanceItem> AllFeatures {
      get
      {
        if (_allFeatures == null)
          _allFeatures = new ObservableCollection<AppearanceItem>();
        return _allFeatures;
      }
    }
    ObservableCollection<AppearanceItem> _allFeatures;

    public void Randomize(List<AppearanceItem> outfit, int gender)
    {
      outfit.Clear();

      AssignItems(outfit, "Hair", gender);
			// Only Skirt passes force, so only it escapes the random skip; it is still skipped
			// when no item fits the gender.
			AssignItems(outfit, "Skirt", gender, true);
			AssignItems(outfit, "Shirt", gender);
      AssignItems(outfit, "Eyes", gender);
      AssignItems(outfit, "Skins", gender);
			// There are two attachment slots. If the first pick raised its UsedCount above other
			// attachments' counts, the second pick goes to one of those others; if it is still
			// among the least used, it can be picked again.
			AssignItems(outfit, "Attachment", gender);
			AssignItems(outfit, "Attachment", gender);

      Log.Debug("Generated outfit:");
      foreach (var gear in outfit)
        Log.Debug(gear.Name + ((gear.AttachmentPoints == null) ? "" : " ATT"));
    }

    private void AssignItems(List<AppearanceItem> outfit, string type, int gender, bool force = false)
    {
      System.Threading.Thread.Sleep(50);
			Random r = new Random();
			IEnumerable<AppearanceItem> items = AllFeatures.Where(w => (w.Type == type));
			// r.Next(100) gives 0–99, so values 0–29 skip the slot, a 30% chance.
			if (force == false && (r.Next(100) < 30))
        return;

			var genderItems = items.Where(w => ((w.Gender == 2) || (w.Gender == gender))).ToArray();
			// Keeps only items tied for the lowest UsedCount, e.g. counts 2, 0, 0 leave the two
			// zeros. On an empty array the lambda never runs, so the length check below is
			// reached.
			genderItems = genderItems.Where(w => w.UsedCount == genderItems.Min(z => z.UsedCount)).ToArray(); 
			if (genderItems.Length == 0)
        return;

			var selected = genderItems[r.Next(genderItems.Length)];
			AddFeature(outfit, selected);
    }

    private void AddFeature(List<AppearanceItem> outfit, AppearanceItem feature, bool checkDependencies = true)
    {
      if (feature == null)
        return;
			// The catalogue item is counted, not the copy added below, so the count carries over
			// to later outfits.
			feature.UsedCount++;
			if (feature.AttachmentPoints == null || feature.AttachmentPoints.Length == 0)
      {
        outfit.Add(feature);
      }
      else
      {
        // The added copy holds only name and the chosen point.
        var attPoint = feature.AttachmentPoints[new Random().Next(feature.AttachmentPoints.Length)];
        outfit.Add(new AppearanceItem { Name = feature.Name, AttachmentPoints = new string[] { attPoint } });
      }

      if ((checkDependencies == true) && (feature.Dependencies != null) && (feature.Dependencies.Length > 0))
      {
        foreach (var depFeat in feature.Dependencies)
        {
          // Dependencies are added with checkDependencies false, so only one level is followed. An
          // unknown id yields null, which the check at the top skips.
          AddFeature(outfit, AllFeatures.FirstOrDefault(w => (w.Id == depFeat)), false);
        }
      }
    }

    public AppearanceItem CreateItem()
    {
      // The new id is one past the largest, e.g. ids 0, 3, 7 give 8, or 0 on an empty catalogue.
      // Gender 2 fits either gender in AssignItems.
      var item = new AppearanceItem { Name = "<New Item>", Id = ((AllFeatures.Count == 0) ? 0 : AllFeatures.Max(w => w.Id) + 1), Type = "Attachment", Gender = 2 };
      AllFeatures.Add(item);
      return item;
    }

    public void RemoveItem(AppearanceItem item)
    {
      AllFeatures.Remove(item);
    }
  }
}
