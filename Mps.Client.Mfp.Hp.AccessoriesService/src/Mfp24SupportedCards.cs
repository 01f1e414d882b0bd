using Autofac;

namespace Mps.Client.Mfp.Hp.AccessoriesService
{
    /// <summary>
    /// The card types set on this site for the HP MFP 24 card reader. An empty type leaves the customer's setting in force.
    /// </summary>
    public class Mfp24SupportedCards : ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces.IMfp24SupportedCards, Interfaces.IMfp24SupportedCards
    {
        public string CardType1 { get; set; }
        public string CardType2 { get; set; }
        public string CardType3 { get; set; }
        public string CardType4 { get; set; }
    }

    public class AccessoriesServiceAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Mfp24SupportedCards>().AsImplementedInterfaces().SingleInstance();
        }
    }
}
