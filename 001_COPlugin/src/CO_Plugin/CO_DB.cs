// IHostApp.cs names the CO_DB namespace, whose code lives in 003_ClinicOffice, which references
// this part. Declaring the namespace here lets that using directive resolve without a copy of it.
namespace CO_DB
{
}
