// Stand-in for the gateway SDK's other namespaces, which the project names only in `using` lines.
namespace ThePaymentGatewayInternal { internal static class NamespaceMarker { } }
namespace ThePaymentGateway.Shared.Common { internal static class NamespaceMarker { } }
namespace ThePaymentGatewayPublicShared { internal static class NamespaceMarker { } }
namespace ThePaymentGatewayPublicShared.TheAPI { internal static class NamespaceMarker { } }
namespace ThePaymentGatewayPublicShared.TheAPI.Responses { internal static class NamespaceMarker { } }
namespace ThePaymentGatewayPublicShared.TheMerchantSetup.Structs { internal static class NamespaceMarker { } }
