-- advAboUsu: the client-account entries (cuencli by icodcli, linea, dfecha) that come from a case expense already invoiced; id is the identity.
CREATE TABLE [dbo].[cuencli_cuenexpe] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli_cuencli] int NULL,
    [linea_cuencli] int NULL,
    [dfecha_cuencli] datetime NULL,
    CONSTRAINT [PK_cuencli_cuenexpe] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
