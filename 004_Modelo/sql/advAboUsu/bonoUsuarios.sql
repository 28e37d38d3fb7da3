-- advAboUsu: the users (icodusu = subusu.icodsubusu) who share a client voucher (idbono = Bonos.id) and their share of its commission; id is the identity.
CREATE TABLE [dbo].[bonoUsuarios] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idbono] int NULL,
    [icodusu] int NULL,
    [comision] decimal(18, 4) NULL,
    CONSTRAINT [PK_bonoUsuarios] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
