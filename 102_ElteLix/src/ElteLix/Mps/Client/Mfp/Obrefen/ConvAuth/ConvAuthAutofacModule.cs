namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth
{
    using Autofac;
    using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.CardDataParser;
    using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth.ErrorHandler;

    /// <summary>What the ConvAuth service host (ConvAuthServiceHostInitializer) and the accounting service (its JBA recording) take from the host's container.</summary>
    public class ConvAuthAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ConvAuthService>().As<SmartAuthenticationServerPort>().AsSelf().InstancePerDependency();
            builder.RegisterType<CardDataParser.CardDataParser>().As<ICardDataParser>();
            builder.RegisterType<ObrefenGlobalErrorHandlerBehavior>().As<IObrefenGlobalErrorHandlerBehavior>();
        }
    }
}
