/*
 * Gene holds one numeric value under an id. Its bounds, type, category and default come from a
 * descriptor, looked up through the genotype that GenotypeManager resolves for the gene, and both
 * lookups are cached on first use. Value is the stored float. IntegerValue shows it on a 0–100
 * scale, or as a truncated integer for reference genes, and BinaryValue shows that integer in base
 * 2. Setting Value raises PropertyChanged only when the value actually differs.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Zalmetro.Genetics
{
  /// <summary>
  /// Holds one item of the genes map.
  /// </summary>
  public class Gene : MarshalByRefObject, INotifyPropertyChanged
  {
    private const int MaleParameter = 683;


    /// <summary>
    /// Cached midpoint, computed once from the bounds on first use of Middle.
    /// </summary>
    private float? _middle = null;
    private float _value;
    private GenotypeDescription _genotypeDescription;
    private GeneticParameter _descriptor;

    public event PropertyChangedEventHandler PropertyChanged;



    public Gene()
    {
    }

    public Gene(int id, float? value = null)
    {
      // Id is assigned first because DefaultValue, MaxValue and MinValue resolve the descriptor
      // through it.
      Id = id;
      // The field is written directly, so construction raises no PropertyChanged. The value is
      // then clamped, so 120 with bounds 0..100 becomes 100.
      _value = value == null ? DefaultValue : (float)value;
      _value = _value <= MaxValue ? _value : MaxValue;
      _value = _value >= MinValue ? _value : MinValue;
    }

    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("id")]
    public int Id { get; set; }

    [XmlIgnore]
    public string Category
    {
      get { return Descriptor.Category; }
    }

    [XmlIgnore]
    public GeneType Type
    {
      get
      {
        return Descriptor.Type;
      }
    }

    [XmlIgnore]
    public float MinValue
    {
      get
      {
        return Descriptor.MinValue;
      }
    }
    [XmlIgnore]
    public float MaxValue
    {
      get
      {
        return Descriptor.MaxValue;
      }
    }
    [XmlIgnore]
    public float DefaultValue
    {
      get
      {
        return Descriptor.DefaultValue;
      }
    }

    [XmlIgnore]
    public bool GenderSpecific
    {
      get
      {
        return Descriptor.GenderSpecific;
      }
    }

    [XmlIgnore]
    public GeneticParameter Descriptor
    {
      get
      {
        // The descriptor is cached after the first lookup and is not looked up again if Id is
        // reassigned later.
        if (_descriptor == null)
          _descriptor = Genotype.GeneticParameters[Id];
        return _descriptor;
      }
    }

    [XmlIgnore]
    public GenotypeDescription Genotype
    {
      get
      {
        if (_genotypeDescription == null)
        {
          _genotypeDescription = GenotypeManager.GetGenotypeByGene(this);
        }
        return _genotypeDescription;
      }
    }

    [XmlAttribute("value")]
    public float Value
    {
      get { return _value; }
      set
      {
        if (_value != value)
        {
          _value = value;
          OnPropertyChanged("Value");
        }
      }
    }

    [XmlIgnore]
    public string BinaryValue
    {
      get { return IntToBinary(IntegerValue); }
      // Parses a base-2 string, so "0000101" gives 5, then stores it through the IntegerValue
      // setter.
      set { IntegerValue = Convert.ToInt32(value, 2); }
    }

    [XmlIgnore]
    public int IntegerValue
    {
      get
      {
        // Reference genes keep integers directly; the cast truncates toward zero.
        if (Type == Zalmetro.Genetics.GeneType.Reference)
          return (int)Value;
        else
          return FloatToInt(Value);
      }
      set
      {
        // Compares scaled values, so with bounds 0..10 a Value of 3.04 reads as 30, and setting 30
        // leaves 3.04 untouched.
        if (IntegerValue != value)
          Value = Type == Zalmetro.Genetics.GeneType.Reference ? value : IntToFloat(value);
      }
    }

    /// <summary>
    /// With MinValue zero the midpoint is 50; otherwise it is where zero falls on the 0–100 scale,
    /// e.g. −10..30 gives 25.
    /// </summary>
    private float Middle
    {
      get
      {
        if (_middle == null)
        {
          if (MinValue == 0.0f)
            _middle = 50.0f;
          else
            _middle = (100.0f / ((MaxValue - MinValue))) * -MinValue;
        }
        return (float)_middle;
      }
    }

    /// <summary>
    /// Maps the value to 0–100 in two linear pieces so zero lands on Middle: −10..30 maps −10 to 0,
    /// 0 to 25, 30 to 100.
    /// </summary>
    private int FloatToInt(float val)
    {
      if (MinValue == 0.0f)
      {
        // With bounds 0..10, a value of 2.5 gives 25.
        return (int)(Math.Round(100.0f * val / MaxValue));
      }
      else if (val < 0)
      {
        // With bounds −10..30, Middle is 25, so −4 gives 25 − 10 = 15.
        return (int)(Middle - Math.Round((Middle / MinValue * val)));
      }
      else
      {
        return (int)(Middle + Math.Round((100.0f - Middle) / MaxValue * val));
      }
    }

    /// <summary>
    /// Inverse of FloatToInt for the same two pieces; with −10..30, 25 gives 0 and 100 gives 30.
    /// </summary>
    private float IntToFloat(int val)
    {
      if (MinValue == 0.0f)
      {
        return val * MaxValue / 100.0f;
      }
      else
      {
        if (val > Middle)
        {
          // With bounds −10..30, 50 gives (50 − 25) × 30 / 75 = 10.
          return (val - Middle) * MaxValue / (100.0f - Middle);
        }
        else if (val < Middle)
          return (Middle - val) * MinValue / Middle;
        else
          return 0.0f;
      }

    }

    /// <summary>
    /// Least significant bits are appended first, then reversed. Zero or negative input gives
    /// "0000000"; values above 127 exceed seven digits.
    /// </summary>
    public static string IntToBinary(int dec)
    {
      string binary = "";
      while (dec > 0)
      {
        // For 6 this builds "011", which the reversal turns into "110" and the padding into
        // "0000110".
        binary = binary + (dec % 2);
        dec = dec / 2;
      }


      char[] arr = binary.ToCharArray();
      Array.Reverse(arr);
      binary = new string(arr);

      return binary.PadLeft(7, '0');
    }

    protected void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
  }


}
